using UnityEngine;

//This script is for the rotation of the tyres of Nivia Car in opening screen and character selection screen....

public class rotateTyres : MonoBehaviour
{
    /// <summary>
    /// Degrees per frame around local X, so the spin rate follows the frame rate.
    /// </summary>
    public float speed = 50.0f; //defining speed of tyrerotation...

    void Start()
    {

    }

    void Update()
    {
        //rotating the tyres...
        transform.Rotate(speed, 0, 0);
    }
}
