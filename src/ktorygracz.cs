using UnityEngine;
using UnityEngine.UI;

public class ktorygracz : MonoBehaviour {

    public string kto;
    public Text tekst;

	// Enabled by manager: the turn starts at Gracz I.
	void Start () {
        kto = "Gracz I";
	}
	
	// Update is called once per frame
	void Update () {
        tekst.text = kto;
	}
}
