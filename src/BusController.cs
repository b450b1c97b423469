/*
 * Runs the bus-stop cycle for the player's bus. At Start it snaps the bus to the tagged start
 * point. Trigger contact with pickup and drop zones, together with timers in Update, then decides
 * when the bus stops, opens its doors and boards or releases the civilians. The static stopBus
 * flag is state shared with other scripts, and the level timer pauses while it is true. The camera
 * switches between the vehicle view and the door view at each stop. IsPassengersPicked picks which
 * zone is checked, so pickup must come before drop.
 */
using UnityEngine;
using EVP;


public class BusController : MonoBehaviour
{
    private Animator anim;
    /// <summary>
    /// Static, so it outlives scene reloads; OnEnable clears it each time the bus is enabled.
    /// </summary>
    public static bool stopBus = false;
    public GameObject Controls;

    private bool IsPassengersPicked;

    private float BusWaitTimePickup;
    private bool BusWaitforPassengersPickup;

    private bool nowPickPassengers;

    private float LeaveBusPassengers;
    private bool LeaveBusWaitTimer;

    private bool BusWaitforPassengersdrop;
    private float dropCheckTimer;

    private bool UnloadPassengers;
    private float BusWaitforPassengersDrops;

    private GameObject busPosition;
    private GameObject[] citizen;
    private int passengersCount;

    private bool LevelLoaded;
    void OnEnable()
    {
        stopBus = false;
     
    }
    void Start()
    {

        anim = GetComponent<Animator>();

        busPosition = GameObject.FindGameObjectWithTag("busposition");
        transform.position = busPosition.transform.position;
        transform.rotation = busPosition.transform.rotation;
        citizen = GameObject.FindGameObjectsWithTag("civilian");
        LevelLoaded = true;
        IsPassengersPicked = false;
        BusWaitforPassengersPickup = false;
        nowPickPassengers = false;
        dropCheckTimer = 0;
        UnloadPassengers = false;
        passengersCount = 0;
        BusWaitforPassengersDrops = 0;
        BusWaitforPassengersdrop = false;
        LeaveBusWaitTimer = false;
        LeaveBusPassengers = 0;
        BusWaitTimePickup = 0;
    }

    /// <summary>
    /// Flags either tagged traffic car as having hit the bus; both tags need a TraficController on
    /// the object, or GetComponent returns null.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        
        if (other.gameObject.tag=="carOne")
        {
            other.gameObject.GetComponent<TraficController>().collisionWithBus = true;
        }
        if (other.gameObject.tag == "carTwo")
        {
            other.gameObject.GetComponent<TraficController>().collisionWithBus = true;
        }
    }


    void OnTriggerStay(Collider other)
    {
        if (!IsPassengersPicked)
        {
            if (other.gameObject.tag == "busstopick")
            {
                BusWaitforPassengersPickup = true;
               
            }
        }
        else if (other.gameObject.tag == "busstopdrop")
        {
            BusWaitforPassengersdrop = true;
           
        }

        if (other.gameObject.tag == "civilian")
        {

            // Each civilian is counted once, because it is deactivated right after and a
            // deactivated object gets no more trigger callbacks.
            passengersCount++;
            other.gameObject.GetComponent<civilianWAlk>().enabled = false;
            other.gameObject.transform.parent = gameObject.transform;
            other.gameObject.SetActive(false);




            // With, say, 4 civilians found at Start, the fourth to board closes the doors and
            // hands the camera back to the vehicle view.
            if (passengersCount == citizen.Length)
            {
                anim.SetBool("opendoor", false);
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCameraController>().enabled = true;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraLooking>().enabled = false;
            }
            
            
        }

        if (!IsPassengersPicked)
        {
            // Needs three things at once: the bus is in the pickup zone, the 3 s wait in Update
            // has finished, and the input speed mode is km.
            if (other.gameObject.tag == "busstopick" && nowPickPassengers && VehicleStandardInput.speedMode == VehicleStandardInput.VehicleSpeedMode.km)
            {
                Controls.SetActive(false);
                // Disabling the stop's collider ends further stay callbacks from it, so this
                // boarding setup runs once.
                other.gameObject.GetComponent<Collider>().enabled=false;
                stopBus = true;
                anim.SetBool("opendoor", true);
                foreach (GameObject man in citizen)
                {
                    man.GetComponent<civilianWAlk>().enabled = true;
                }
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCameraController>().enabled = false;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraLooking>().enabled = true;
                IsPassengersPicked = true;
                // Starts the 8 s countdown in Update, which gives the controls back through
                // showControls.
                LeaveBusWaitTimer = true;
               
            }
        }
        else if (other.gameObject.tag == "busstopdrop" && UnloadPassengers && VehicleStandardInput.speedMode == VehicleStandardInput.VehicleSpeedMode.km)
        {
            Controls.SetActive(false);
            stopBus = true;
            anim.SetBool("opendoor", true);
            foreach (GameObject man in citizen)
            {

                // Civilians were deactivated when they boarded; here they are reactivated and
                // their walk-to-stop script takes over.
                man.SetActive(true);
                man.GetComponent<civilianWalktoStop>().enabled = true;

            }
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<VehicleCameraController>().enabled = false;
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraLooking>().enabled = true;
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (IsPassengersPicked)
        {
            // Leaving a zone before 5 s clears its wait timer and flag, so a brief pass through
            // does not count toward a stop.
            if (other.gameObject.tag == "busstopdrop" && dropCheckTimer < 5)
            {
                dropCheckTimer = 0;
                BusWaitforPassengersdrop = false;
            }
        }
        else
        {
            if (other.gameObject.tag == "busstopick" && BusWaitTimePickup < 5)
            {
                BusWaitTimePickup = 0;
                BusWaitforPassengersPickup = false;
            }
        }

    }

    /// <summary>
    /// Called when the 8 s wait after pickup ends; clearing stopBus also lets the level timer run
    /// again.
    /// </summary>
    private void showControls()
    {
        stopBus = false;
        Controls.SetActive(true);
    }
    void Update() {

        if (BusWaitforPassengersPickup)
        { 
            BusWaitTimePickup += Time.deltaTime;
            // Example: at 60 fps about 180 frames in the zone pass 3 s, and the timer and flag
            // then reset so this fires once per wait.
            if (BusWaitTimePickup > 3)
            {
                stopBus = true;
                nowPickPassengers = true;
                BusWaitTimePickup = 0;
                BusWaitforPassengersPickup = false;
            }
        }


        if (LeaveBusWaitTimer)
        {
            LeaveBusPassengers += Time.deltaTime;
            if (LeaveBusPassengers > 8)
            {
                showControls();
                LeaveBusPassengers = 0;
                LeaveBusWaitTimer = false;
               
              
            }
        }

        if (BusWaitforPassengersdrop)
        {
            dropCheckTimer += Time.deltaTime;
            // Past 3 s this sets stopBus to true again on every frame while the drop wait stays
            // armed.
            if (dropCheckTimer > 3)
            {
                stopBus = true;
                UnloadPassengers = true;
            }
        }
        
      
    }




}
