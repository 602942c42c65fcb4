using UnityEngine;

public class losuj : MonoBehaviour {

    public static int wynik;

    // Called by the dice button RzucKostka: rolls 1 to 6 into wynik.
    public void Rzuc () {
        wynik = Random.Range(1, 7);
    }
}
