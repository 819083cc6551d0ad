using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;
/// <summary>
/// This script informs the Traffic car AI whether the signal is ON or OFF.
/// Attach this script on the objects which are using navMeshAgent on them.
/// </summary>

public class checkSignals : MonoBehaviour
{
    /// <summary>
    /// Static, so all checkSignals instances share one flag, and Start on any of them resets it.
    /// </summary>
    public static bool StopAtSignal = false;
    private float speed;

    //Setting variable to default
    void Start()
    {
        StopAtSignal = false;
        // Needs a NavMeshAgent on the same object.
        speed = GetComponent<NavMeshAgent>().speed;
    }


    void Update()
    {

    }

    //Check for the signal's position
    // coroutine will repeat itself until signal goes out or it's GAMEOVER!!!!
    IEnumerator CheckSignalPosition(GameObject obj)
    {
        // Polls every 0.5 s by starting a fresh coroutine each round. Once child 0 of obj goes
        // inactive, it clears the flag and stops every coroutine on this component.
        yield return new WaitForSeconds(0.5f);
        if (!obj.transform.GetChild(0).gameObject.activeSelf)
        {
            StopAtSignal = false;
            StopAllCoroutines();
        }
        else
        {
            StartCoroutine(CheckSignalPosition(obj));
        }
    }

    /// <summary>
    /// Sets the stop flag only when child 0 is active; otherwise nothing happens.
    /// </summary>
    public void CheckSig(GameObject obj)
    {

        if (obj.transform.GetChild(0).gameObject.activeSelf)
        {
           
            
            StopAtSignal = true;
            StartCoroutine(CheckSignalPosition(obj));
        }
        else
        {

        }
    }    
}
