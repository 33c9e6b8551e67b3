using UnityEngine;

public class win3lvl : MonoBehaviour
{
    

    // Update is called once per frame
    void Update()
    {
        win3();
    }
    void win3()
    {
        if (GameObject.FindGameObjectsWithTag("Pickup").Length == 0)
        {




            // Always goes to scene 11, with no random pick or ad.
            Application.LoadLevel(11);

        }

    }

}
