using UnityEngine;

public class CameraController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
      
    }

    // Update is called once per frame
    void LateUpdate()
    {
        

    }

    void Update()
    {
        // Drift stops once world y reaches 10.
        if (gameObject.transform.position.y < 10)
        {
            // Moves one unit per second along the camera's local back axis.
            transform.Translate(Vector3.back * Time.deltaTime);
        }
    }
}
