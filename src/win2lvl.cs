/*
 * Every frame, once no Pickup-tagged objects remain, shows an ad if one is ready and loads scene
 * 7, 8, 9 or 10 at random.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class win2lvl : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        win2();

    }
    void win2()
    {
        if (GameObject.FindGameObjectsWithTag("Pickup").Length == 0)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }

            Application.LoadLevel(Random.Range(7, 11));

        }

    }

}
