/*
 * Moves a rigidbody by tilting the device and runs a countdown level timer. Start captures the
 * device's resting tilt once into a calibration matrix, and FixedUpdate scales the live
 * acceleration, rotates it through that matrix and applies it as force. Update counts the timer
 * down from 60 seconds, shows it rounded and loads scene 0 when it runs out, while touching a
 * Pickup-tagged trigger hides that object and raises the on-screen count.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerControllerCalibrated : MonoBehaviour
{
    private Rigidbody myBody;



    public Text countText;
    public Text livesText;
   
    private int count;

    public float totalspeedx;
    public float totalspeedy;


    public bool colliding;
    private Matrix4x4 calibrationMatrix;
    private Vector3 movement;


    float time = 60;
    Vector3 wantedDeadZone = Vector3.zero;
    private Vector3 _InputDir;



    private void calibrateAccelerometer ()
    {
        var accelerationSnapshot = Input.acceleration;
        // The rotation maps the negative z axis onto the snapshot's x and y tilt laid in the x-z
        // plane; storing its inverse undoes that resting tilt for later readings.
        var rotateQuaternion = Quaternion.FromToRotation( new Vector3( 0.0f, 0.0f, -1.0f ), new Vector3( accelerationSnapshot.x, 0.0f, accelerationSnapshot.y ) );
        this.calibrationMatrix = Matrix4x4.TRS( Vector3.zero, rotateQuaternion, Vector3.one ).inverse;
    }

    private Vector3 getAccelerometer ( Vector3 accelerator )
    {
        return this.calibrationMatrix.MultiplyVector( accelerator );
    }


    // Use this for initialization
    void Start ()
    {

        calibrateAccelerometer();

        
        countText.text = count.ToString();
        livesText.text = time.ToString();
        this.myBody = this.GetComponent<Rigidbody>() ;
        this.count = 0;
     

        


    }

    // Update is called once per frame
    void Update ()
    {
        // Tilt play has no touches to keep the screen awake.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
     
        _InputDir = getAccelerometer(Input.acceleration);


        movement = new Vector3 (_InputDir.x, _InputDir.y , 0f);
        time -= Time.deltaTime;
        this.SetTimeText();

        if (time <= 0)
        {
            Application.LoadLevel (0);
        }
        

    }

    void FixedUpdate ()
    {


        // Device x tilt becomes world x and device y becomes world z, each scaled by 5, before
        // calibration rotates it.
        var vector = new Vector3 (Input.acceleration.x * 5, 0.0f, Input.acceleration.y * 5);
  
      
        var accel = this.getAccelerometer(vector);

        this.GetComponent<Rigidbody>().AddForce (accel);
    }

    void SetCountText ()
    {
        countText.text = count.ToString();
    }


    void SetTimeText()
    {
        livesText.text = Mathf.Round(time).ToString() ;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Pickup")//จะทำการเช็คว่า object ที่เด่นเข้าไปเป็น coin รึเปล่าถ้าเป็น coin object จะเขาจะหาย
        {


            other.gameObject.SetActive(false);


            this.count++;
            this.SetCountText();
        
        }
    }



}
