using UnityEngine;


public class morefun : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Fires on mouse release over this object's collider. The name must be "rateus" or "morefun";
    /// any other name does nothing.
    /// </summary>
    void OnMouseUp() //Link for more ferns exotic games of different categories
    {
        if (this.gameObject.name == "rateus")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalneno.strawberry.cake");
        }
        if (this.gameObject.name == "morefun")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Zalneno%20Games&hl=en");
        }
    }

}
