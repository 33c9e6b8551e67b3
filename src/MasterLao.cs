using UnityEngine;

public class MasterLao : MonoBehaviour
{
    Animator anim;
    bool AngryT = true;
    bool AngryF;


    public PlayerControllerCalibrated other;

    // Use this for initialization
    void Start()
    {
        // Searches this object and its children and keeps the first Animator found.
        anim = GetComponentInChildren<Animator>();

    }

    // Update is called once per frame
    void Update()
    {




    }
}
