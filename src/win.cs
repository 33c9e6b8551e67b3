/*
 * Once no Pickup-tagged objects remain, shows a win message and, one second later, shows an ad if
 * one is ready and loads scene 4, 5 or 6 at random.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class win : MonoBehaviour
{

    bool won;

    // Update is called once per frame
    void Update()
    {
        wins();
    }
    void wins()
    {
        if (!won && GameObject.FindGameObjectsWithTag("Pickup").Length == 0)
        {
            
            // Setting won stops later frames from scheduling End again.
            won = true;

            this.Invoke("End", 1f);
           


        }

    }

    void OnGUI()
    {
        if (won)
        {
            GUI.Label(new Rect(435, 200, 200, 200), "CONGRATULATIONS LAOWAI\n YOU WIN" );//สร้างคำพูดโในUIท่่ี่เรียกขึ้นมา
        }

    }
    void End()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        Application.LoadLevel(Random.Range(4, 7));


    }


    }
