using UnityEngine;

public class losuj : MonoBehaviour {

    public static int a;

    // Called by the dice button RzucKostka: rolls 1 to 6 into a.
    public void Rzuc () {
        a = Random.Range(1, 7);
    }
}
