using UnityEngine;

public class PlayerController : MonoBehaviour
{

    private Rigidbody rb;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {

        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");



        // Input axes run from -1 to 1. The y force stays zero, so the ball is only pushed across
        // the floor.
        Vector3 movement = new Vector3(moveHorizontal, 0, moveVertical);
        Debug.Log(moveHorizontal);
        rb.AddForce(movement);
    }


    /// <summary>
    /// Needs a trigger collider. Coins are deactivated, not destroyed.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Coin"))//จะทำการเช็คว่า object ที่เด่นเข้าไปเป็น coin รึเปล่าถ้าเป็น coin object จะเขาจะหาย
        {


            other.gameObject.SetActive(false);
        }
    }


    }
