/*
 * Drives the lobby and dice UI each frame. Start finds the four pawn markers and the buttons by
 * name or path, replacing values set in the inspector. Update hides the dice button unless ktoo
 * shows one of the four player names. Until przyciskstart sets start, Update keeps pinning each
 * pawn renamed by Ogarstatickto to its marker and colouring pawns two to four.
 */
using UnityEngine;
using UnityEngine.UI;

public class network : MonoBehaviour {

    public GameObject przyciskkostka;
    public bool start;
    public GameObject buttonstart;
    public Text ktoo;
    public GameObject pierwszy, drugi, trzeci, czwarty;
    public Material zolty, nebieski, zielony;
    // Use this for initialization
    void Start () {
        start = false;
        // GameObject.Find only returns active objects, so these markers and UI elements must be
        // active when Start runs.
        pierwszy = GameObject.Find("PozycjaPionka1");
        drugi = GameObject.Find("PozycjaPionka2");
        trzeci = GameObject.Find("PozycjaPionka3");
        czwarty = GameObject.Find("PozycjaPionka4");
        przyciskkostka = GameObject.Find("UI/ObrazPergaminUIPLANSZA/RzucKostka");
        buttonstart = GameObject.Find("UI/STARTJUZ");
    }
    public void przyciskstart()
    {
        // Once start is true, Update stops pinning pawns to their markers.
        start = true;
        buttonstart.active = false;

    }
    // Update is called once per frame
    void Update () {
        // The button is hidden first each frame. Any text other than the four names leaves it
        // hidden.
        przyciskkostka.active = false;
        if (ktoo.text == "Gracz I")
        {
            przyciskkostka.active = true;
        }
        if (ktoo.text == "Gracz II")
        {
            przyciskkostka.active = true;
        }
        if (ktoo.text == "Gracz III")
        {
            przyciskkostka.active = true;
        }
        if (ktoo.text == "Gracz IV")
        {
            przyciskkostka.active = true;
        }
        if(start == false)
        {
            // pionekpierwszy is only positioned. It keeps its own material.
            if(GameObject.Find("pionekpierwszy")) 
            GameObject.Find("pionekpierwszy").transform.position = pierwszy.transform.position;
            if (GameObject.Find("pionekdrugi"))
            {
                GameObject.Find("pionekdrugi").transform.position = drugi.transform.position;
                GameObject.Find("pionekdrugi").GetComponent<MeshRenderer>().material = zolty;
            }
            if(GameObject.Find("pionektrzeci"))
            {
                GameObject.Find("pionektrzeci").transform.position = trzeci.transform.position;
                GameObject.Find("pionektrzeci").GetComponent<MeshRenderer>().material = nebieski;
            }
            if(GameObject.Find("pionekczwarty"))
            {
                GameObject.Find("pionekczwarty").transform.position = czwarty.transform.position;
                GameObject.Find("pionekczwarty").GetComponent<MeshRenderer>().material = zielony;
            }

        }


    }
}
