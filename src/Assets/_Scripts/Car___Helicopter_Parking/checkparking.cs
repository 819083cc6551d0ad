/*
 * Drives one parking attempt from start to finish. While this object stays inside four trigger
 * zones tagged park1 to park4, Update fills a UI Image bar. When the bar is full, Update either
 * releases the loaded passengers and completes the level, or unloads a bay's passengers one by
 * one. Touching a "parking" collider also starts the bar, and touching a "building" collider
 * reports a crash. Traffic agents that enter the trigger are stopped and get their speed back on
 * exit. The static parksucces and passengerloadcount fields carry the shared state between frames
 * and coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; //Include this while using any GUI
namespace UnityChan
{
   
    public class checkparking : MonoBehaviour
    {
        /// <summary>
        /// Static, so it is shared across every instance. It stays true while passengers walk off,
        /// and parkaccessfalse clears it 3.5 s after the last passenger starts.
        /// </summary>
        public static bool parksucces = false;

        //creating  a public gameobject named parkingbar to store the parkingbar icon - simple for how long the players stay in parking zone to successfully park
        public GameObject parkingbar;
        public GameObject controls;
        /// <summary>
        /// While true and below full, Update adds 0.05 to the bar each frame, so a bar starting at
        /// 0 fills in about 20 frames.
        /// </summary>
        private bool parkingcomplete; //if true start filling the parking bar...used in Update method below
        private bool parkingenter;
        public SoundManager sound;


        private GameObject parkingobj;
       

        public GameCompleteScript gamecond;
        private GameObject passenger;
        /// <summary>
        /// Reset in Start and compared each frame against LevelManager.passenger to decide whether
        /// the final parking spot opens.
        /// </summary>
        public static int passengerloadcount ;
        private bool done;
        public CameraController campos;
        private bool passengerloaded; //if true it means we have to move the passenger from children of current parking object
        private bool controlsoff;
        public GameControl controllers;
        private float traficspeed;
		public GameObject SchoolLastParking;
		public GameObject heliSound;
        void Start()
        {
            passengerloaded = false;
            passengerloadcount = 0;
            parksucces = false;
        }

        // Update is called once per frame
        void Update()
        {
            #region Parking Bar when vehicle will inside parking zone function
            // done keeps all four flags from restarting the bar again and again. It is cleared
            // when any zone is exited or when a park succeeds.
            if (park1 && park2 && park3 && park4 && !done)
            {
                done = true;
                parkingcomplete = true;
            }

            //if the car is inside parking zone than first start filling the gui of parking bar then set the parking end
            if (parkingcomplete == true && parkingbar.GetComponent<Image>().fillAmount < 1) // if player is inside the range and parking is 
            {
                // Image.fillAmount is clamped to 1. The last step therefore lands exactly on 1,
                // which lets the == 1 test in the next branch match.
                parkingbar.GetComponent<Image>().fillAmount += 0.05f;
            }
            //if parking bar will complete than start passenger loadcount 
            else if (parkingcomplete && parkingbar.GetComponent<Image>().fillAmount == 1)
            {
                //allowing child of parking object to active true
                parkingcomplete = false;
                // The flags are cleared so that OnTriggerStay must report all four zones again
                // before another fill can start.
                park1 = false;
                park2 = false;
                park3 = false;
                park4 = false;
                parkingbar.GetComponent<Image>().fillAmount = 0;
                if (passengerloaded)
                {
                    // This reads this object's own "Passenger" child. Every carried passenger is
                    // shown and set walking.
                    for (int a = 0; a < transform.FindChild("Passenger").transform.childCount; a++)
                    {
                        transform.FindChild("Passenger").transform.GetChild(a).gameObject.SetActive(true);
                        transform.FindChild("Passenger").transform.GetChild(a).gameObject.GetComponent<Animator>().SetBool("iswalk", true);
                    }
                    controls.SetActive(false);
                    campos.RotateCam(gameObject);
                    // The level completes 1.5 s later, which lets the camera turn and the walk
                    // animation play first.
                    StartCoroutine(gamecomplete());
                    sound.ChildHurrah();

                }
                else
                {
                    campos.SetDefaultCam(gameObject);
                    parksucces = true;
                    StartCoroutine(characterDelay());

                    // Marks the controls for restoring. The else branch below turns them back on
                    // once parksucces goes false.
                    controlsoff = true;
                }
            }


            // Once the count reaches the level's target, and only while no unload is running, the
            // last parking spot is switched on.
            if (passengerloadcount >= LevelManager.passenger && !parksucces)
            {
                passengerloaded = true;
				SchoolLastParking.SetActive(true);
            }

            if (parksucces == true)
            {
                // parkingobj must already be set, either by a zone trigger or by a parking
                // collision. Its first two children are hidden on every frame of the unload.
                parkingobj.transform.GetChild(0).gameObject.SetActive(false);
                parkingobj.transform.GetChild(1).gameObject.SetActive(false);
				controls.SetActive (false); done = false;
                //if parkaccess true then passenger will slowly move to vehicle with in short delay
            }
            else
            {
                if (controlsoff)
                {
                    controlsoff = false;
                    controls.SetActive(true);
                }
            }
            #endregion
        }

        /// <summary>
        /// Index of the bay passenger currently being released. It is shared across the recursive
        /// coroutine calls.
        /// </summary>
        int count = 0;
        /// <summary>
        /// Releases bay passengers at indices 0, 1 and 2, one each second, by restarting itself.
        /// After index 2 it starts parkaccessfalse and resets count to 0, so the walk takes about 3
        /// s and the lock clears about 3.5 s later.
        /// </summary>
        IEnumerator characterDelay()
        {
            // The lowercase "passenger" child belongs to the bay, not to this object's "Passenger"
            // child.
            passenger = parkingobj.transform.FindChild("passenger").gameObject;
            passenger.transform.GetChild(count).gameObject.GetComponent<characterMovement>().enabled = true; 
            passenger.transform.GetChild(count).gameObject.GetComponent<Animator>().SetBool("iswalk", true);
            yield return new WaitForSeconds(1);

            if (count < 2)
            {
                count++;
                StartCoroutine(characterDelay());
            }
            else
            {
                StartCoroutine(parkaccessfalse());
                StopCoroutine("characterDelay");
                count = 0;
            }
        }

        IEnumerator parkaccessfalse()
        {
            yield return new WaitForSeconds(3.5f);
            parksucces = false;
        }

       

        IEnumerator gamecomplete()
        {
            yield return new WaitForSeconds(1.5f);
            gamecond.LevelComplete();
        }

       

       

        /// <summary>
        /// The parking collider is untagged and deactivated, so it can start the bar only once. Its
        /// parent becomes the current bay.
        /// </summary>
        void OnCollisionEnter(Collision coll)
        {
            if (coll.gameObject.tag == "parking")
            {
                coll.gameObject.tag = "Untagged";
                coll.gameObject.SetActive(false);
                parkingobj = coll.gameObject.transform.parent.gameObject;
                parkingcomplete = true;
            }

            // Untagging the building stops one building from reporting a crash twice.
            if (coll.gameObject.tag == "building")
            {

                coll.gameObject.tag = "Untagged";
				heliSound.SetActive (false);
                sound.CrashSound();
                gamecond.Crashed();
            }
        }

        void OnTriggerEnter(Collider coll)
        {
            if (coll.gameObject.tag == "trafic")
            {
                // Only one speed is stored. With several traffic agents inside at once, every one
                // gets back the speed of the agent that entered last.
                traficspeed = coll.gameObject.GetComponent<NavMeshAgent>().speed;
                coll.gameObject.GetComponent<SWS.navMove>().ChangeSpeed(0);
            }
        }

        /// <summary>
        /// One flag for each corner zone. All four must be true together before the parking bar
        /// starts filling.
        /// </summary>
        bool park1, park2, park3, park4;
        void OnTriggerStay(Collider coll)
        {

            //if any of the child is used from parking then currentparking = thatparkingobject
            if (coll.gameObject.tag == "park1")
            {
                park1 = true;
                // The trigger's grandparent is taken as the bay. The same object is expected for
                // all four zones.
                parkingobj = coll.gameObject.transform.parent.gameObject.transform.parent.gameObject;
            }
            if (coll.gameObject.tag == "park2")
            {
                park2 = true;
                parkingobj = coll.gameObject.transform.parent.gameObject.transform.parent.gameObject;
            }

            if (coll.gameObject.tag == "park3")
            {
                park3 = true;
                parkingobj = coll.gameObject.transform.parent.gameObject.transform.parent.gameObject;
            }
            if (coll.gameObject.tag == "park4")
            {
                park4 = true;
                parkingobj = coll.gameObject.transform.parent.gameObject.transform.parent.gameObject;
            }
        }
        


        /// <summary>
        /// Leaving any one of the four zones cancels the attempt and resets the bar to 0.
        /// </summary>
        void OnTriggerExit(Collider coll)
        {
            if (coll.gameObject.tag == "trafic")
            {
                coll.gameObject.GetComponent<SWS.navMove>().ChangeSpeed(traficspeed);
            }
            //if player leaves the parking without completing the game..........
            if (coll.gameObject.tag == "park1")
            {
                park1 = false;
                done = false;
                parkingcomplete = false;
                parkingbar.GetComponent<Image>().fillAmount = 0;
            }
            if (coll.gameObject.tag == "park2")
            {
                park2 = false;
                done = false;
                parkingcomplete = false;
                parkingbar.GetComponent<Image>().fillAmount = 0;
            }
            if (coll.gameObject.tag == "park3")
            {
                park3 = false;
                done = false;
                parkingcomplete = false;
                parkingbar.GetComponent<Image>().fillAmount = 0;
            }
            if (coll.gameObject.tag == "park4")
            {
                park4 = false;
                done = false;
                parkingcomplete = false;
                parkingbar.GetComponent<Image>().fillAmount = 0;
            }
        }
    }
}
