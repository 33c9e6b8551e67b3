using UnityEngine;

public class Exit : MonoBehaviour
{



   

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown (KeyCode.Escape) )
        {
            // Escape from a stage loads build index 0, the first scene.
            Application.LoadLevel (0);

        }
    }

}
