/*
 * Runs the turns of a four-player board race. GrajNastepnyGracz reads the roll from losuj.wynik
 * and the current player's name from kto on the ktorygracz component of this object. It moves that
 * player's pawn along pola, adds the roll to that player's counter, then writes the next player's
 * name back into kto. A counter that would reach 71 ends the game through Win, and ZagrajPonownie
 * restarts it by reloading a scene.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class manager : MonoBehaviour {
    public GameObject[] pionki; 
    public Text przycisk;
    public GameObject panel;
    public GameObject[] pola;

    int aktualny4;
     int aktualny1;
     int aktualny2;
     int aktualny3;
    string gracz = string.Empty;

    void Start () {
        // GrajNastepnyGracz reads and writes kto on this component, so ktorygracz must be attached
        // to the same GameObject.
        gameObject.GetComponent<ktorygracz>().enabled = true;
    }
    void Update () {}
    public void ZagrajPonownie()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }

    void Win(string kto)
    {
        // Shows the replay button through its parent. The active panel is also what
        // GrajNastepnyGracz checks to stop moving pawns.
        przycisk.transform.parent.gameObject.SetActive(true);
        przycisk.text = "Wygrał Gracz " + kto +"!\nZagraj ponownie";
        panel.SetActive(true);
    }
    /// <summary>
    /// Advances the current player's pawn by losuj.wynik and passes the turn IV -&gt; I -&gt; II -&gt;
    /// III -&gt; IV. aktualnyN counts the fields of Gracz N, whose pawn is pionki[N - 1].
    /// </summary>
    public void GrajNastepnyGracz() {
      // A roll that brings the counter to 71 or more wins and
      // snaps the pawn to pola[71], so pola needs at least 72 entries.
      if (losuj.wynik + aktualny4 >= 71 && gameObject.GetComponent<ktorygracz>().kto.Equals("Gracz IV"))
      {
            // Example: the counter is 68 and the roll is 4, so 72 >= 71. The counter is clamped to
            // 71 and the pawn lands on the last field, pola[71].
            aktualny4 = 71;
            Win("IV");
            pionki[3].transform.position = pola[aktualny4].transform.GetChild(0).transform.position;
       }

       else if (losuj.wynik + aktualny1 >= 71 && gameObject.GetComponent<ktorygracz>().kto.Equals("Gracz I"))
       {
            aktualny1 = 71;
            Win("I");
            pionki[0].transform.position = pola[aktualny1].transform.GetChild(0).transform.position;
       }
       else if (losuj.wynik + aktualny2 >= 71 && gameObject.GetComponent<ktorygracz>().kto.Equals("Gracz II"))
       {
            aktualny2 = 71;
            Win("II");
            pionki[1].transform.position = pola[aktualny2].transform.GetChild(0).transform.position;
        }
       else  if (losuj.wynik + aktualny3 >= 71 && gameObject.GetComponent<ktorygracz>().kto.Equals("Gracz III"))
       {
            aktualny3 = 71;
            Win("III");
            pionki[2].transform.position = pola[aktualny3].transform.GetChild(0).transform.position;
        }

        // After a win the turn is not passed. Every later call also returns here for as long as
        // panel stays active.
        if (panel.activeInHierarchy) return;

        // Only the first matching name acts. If kto matches none of the four, gracz keeps its
        // previous value, which is empty before any move, and that value is still written back at
        // the end.
        if (gameObject.GetComponent<ktorygracz>().kto.Equals("Gracz IV"))
        {
            gracz = "Gracz I";

            // The index is roll - 1 + counter. Counter 0 with roll 3 gives pola[2], the third
            // field, and the counter becomes 3. A following roll of 2 gives pola[4].
            pionki[3].transform.position = pola[losuj.wynik - 1 + aktualny4].transform.GetChild(0).transform.position;
            aktualny4 += losuj.wynik;
        }
        else if (gameObject.GetComponent<ktorygracz>().kto.Equals("Gracz I"))
        {
            gracz = "Gracz II";

            pionki[0].transform.position = pola[losuj.wynik - 1 + aktualny1].transform.GetChild(0).transform.position;
            aktualny1 += losuj.wynik;
        }
        else if (gameObject.GetComponent<ktorygracz>().kto.Equals("Gracz II"))
        {
             gracz = "Gracz III";

            pionki[1].transform.position = pola[losuj.wynik - 1 + aktualny2].transform.GetChild(0).transform.position;
            aktualny2 += losuj.wynik;
        }
        else if (gameObject.GetComponent<ktorygracz>().kto.Equals("Gracz III"))
        {
            gracz = "Gracz IV";

            pionki[2].transform.position = pola[losuj.wynik - 1 + aktualny3].transform.GetChild(0).transform.position;
            aktualny3 += losuj.wynik;
        }
        // Writing kto only after the move hands the turn to the next player.
        gameObject.GetComponent<ktorygracz>().kto = gracz;
    }

}
