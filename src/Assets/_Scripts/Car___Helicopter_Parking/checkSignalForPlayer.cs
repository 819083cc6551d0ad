/*
 * Casts two forward rays from this object every frame, one of length distance and one of length
 * distance1, and logs messages when either ray hits a collider tagged "sigstop". For a hit, it
 * checks the first two children of the hit object's parent to pick the message. Each ray has its
 * own latch so that one signal is reported only once. Both rays write to the shared hit field.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
public class checkSignalForPlayer : MonoBehaviour
{

    RaycastHit hit;
    public float distance;
    public float distance1;
    /// <summary>
    /// Latch for the first ray. It is set on the first "sigstop" hit and cleared only when that ray
    /// hits nothing at all.
    /// </summary>
    bool detctSignal;
	bool detctSignal1;


    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		#region Trafficsignalstop
		if (Physics.Raycast (transform.position, transform.forward,out hit, distance)) {
			if (hit.collider.tag == "sigstop" && detctSignal == false) {
				detctSignal = true;
			    Debug.Log ("stop now");
			    // Child 0 is tested before child 1. If both are active, only the child 0 message
			    // is logged.
			    if(hit.collider.gameObject.transform.parent.transform.GetChild(0).gameObject.activeSelf)
			    {
                    Debug.Log("ruk jao");
			    }
			    else if (hit.collider.gameObject.transform.parent.transform.GetChild(1).gameObject.activeSelf)
			    {
			        Debug.Log("ready to go");
			    }
			    else
			    {
			        Debug.Log("gooooooooo");
			    }
                }
			
		}
		else
		{
		    Debug.Log("chalta reh");
		    detctSignal = false;
		}
		#endregion
		
		#region signalkosmmash
		#endregion
		// The second ray overwrites hit, so after this line hit no longer holds the result of the
		// first cast.
		if (Physics.Raycast(transform.position, transform.forward, out hit, distance1))
		{
			if (hit.collider.tag == "sigstop"  && !detctSignal1)
			{
			    detctSignal1 = true;
			    
			    if (hit.collider.gameObject.transform.parent.transform.GetChild(0).gameObject.activeSelf)
			    {
			        Debug.Log("gameover");
                }
			    else if( hit.collider.gameObject.transform.parent.transform.GetChild(1).gameObject.activeSelf)
			    {
			        Debug.Log("gameover not");
			    }
			    else
			    {
			        Debug.Log("gameover not");
                }

			    

			   
			}
			
			
		}
		else
		{
		    // detctSignal1 is cleared only while the first ray's latch is also clear. For example,
		    // if distance is longer than distance1, this ray can miss while detctSignal is still
		    // true, and then the latch stays set.
		    if (!detctSignal)
		    { 
                Debug.Log("chalta reh");
		        detctSignal1 = false;
            }
           
		}
		#region kosmashamber
		#endregion
        
     }
}
