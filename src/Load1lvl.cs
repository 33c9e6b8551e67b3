/*
 * Loads scene 1, 2 or 3 at random; the upper bound is exclusive.
 */
using UnityEngine;

public class Load1lvl : MonoBehaviour {



    public void load()
    {
        Application.LoadLevel(Random.Range(1, 4));
       
    }
}
