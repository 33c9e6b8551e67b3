using UnityEngine;

public class ExitMM : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }
	
    // Update is called once per frame
    void Update () {

        // On Android the back button arrives as Escape, so this quits.
        if (Input.GetKeyDown (KeyCode.Escape) ) {

            Application.Quit ();
        }



    }
}
