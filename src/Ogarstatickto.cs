using UnityEngine;
using UnityEngine.Networking;

public class Ogarstatickto : NetworkBehaviour
{
    public bool a;
    public int ktorypionek =1;
    
	// Use this for initialization
	void Start ()
    {
        a = true;
    }
	
	// Update is called once per frame
	void Update () {

        Debug.Log(ktorypionek);

        // With no first pawn present, the counter is reset to 1.
        if (!GameObject.Find("pionekpierwszy"))
        {
            ktorypionek = 1;
        }

        // The first clone found while a is true becomes pionekpierwszy. After that, a stays false,
        // so a later clone takes the first of pionekdrugi, pionektrzeci, pionekczwarty not there yet.
        if (GameObject.Find("pionek1(Clone)"))
        {
            if (a == true)
            {
                GameObject.Find("pionek1(Clone)").name = "pionekpierwszy";
            }
            else
            {
                if (!GameObject.Find("pionekdrugi"))
                {
                    GameObject.Find("pionek1(Clone)").name = "pionekdrugi";
                }
                else if (!GameObject.Find("pionektrzeci"))
                {
                    GameObject.Find("pionek1(Clone)").name = "pionektrzeci";
                }
                else if (!GameObject.Find("pionekczwarty"))
                {
                    GameObject.Find("pionek1(Clone)").name = "pionekczwarty";
                }

            }
            a = false;
        }
    }
}
