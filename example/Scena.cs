// Plays the engine's part: builds the scene as the engine's scene would hold it, runs the frame loop
// and delivers the player's clicks, typed one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scena
{
    /// <summary>
    /// Position is set before parenting and stored as is, so x, y, z are always world coordinates;
    /// a null parent leaves the object at the root.
    /// </summary>
    static GameObject Obiekt(string nazwa, GameObject rodzic = null, float x = 0, float y = 0, float z = 0)
    {
        var obiekt = new GameObject(nazwa);
        obiekt.transform.position = new Vector3(x, y, z);
        if (rodzic) obiekt.transform.parent = rodzic.transform;
        return obiekt;
    }

    /// <summary>Scene 0: field i stands at x = i, its spot one higher.</summary>
    public static void Zbuduj(int numer)
    {
        // Parent chains matter: GameObject.Find matches paths such as
        // UI/ObrazPergaminUIPLANSZA/RzucKostka by walking parents upward.
        var ui = Obiekt("UI");
        Obiekt("RzucKostka", Obiekt("ObrazPergaminUIPLANSZA", ui));
        Obiekt("STARTJUZ", ui);
        var napis = Obiekt("KtoGra", ui).AddComponent<Text>();
        var panel = Obiekt("Panel", ui);
        // Inactive objects are skipped by Find, so Panel and ZagrajPonownie report as ukryty until
        // activated.
        panel.SetActive(false);
        var ponownie = Obiekt("ZagrajPonownie", ui);
        ponownie.SetActive(false);
        // PozycjaPionka1 to 4 stand at x = -1 to -4, z = 5.
        for (int i = 1; i <= 4; i++) Obiekt("PozycjaPionka" + i, null, -i, 0, 5);

        var m = Obiekt("Manager").AddComponent<manager>();
        var tura = m.gameObject.AddComponent<ktorygracz>();
        tura.tekst = napis;
        // Disabled, Engine.Frame skips its Start and Update until it is enabled; Stan reads its
        // tekst either way.
        tura.enabled = false;
        m.gameObject.AddComponent<losuj>();
        m.przycisk = Obiekt("Tekst", ponownie).AddComponent<Text>();
        m.panel = panel;
        m.pionki = Enumerable.Range(1, 4).Select(i => Obiekt("PionekGracza" + i, null, -i, 0, -1)).ToArray();
        // Fields Pole0 to Pole71 stand at x = 0 to 71; each gets a Miejsce child one higher, so
        // Pole5 is at (5, 0, 0) and its spot at (5, 1, 0).
        m.pola = Enumerable.Range(0, 72).Select(i => Obiekt("Pole" + i, null, i)).ToArray();
        foreach (var pole in m.pola) Obiekt("Miejsce", pole, pole.transform.position.x, 1);

        var n = Obiekt("Network").AddComponent<network>();
        n.ktoo = napis;
        // Materials carry only names, which Stan and the tests compare.
        n.zolty = new Material { name = "zolty" };
        n.nebieski = new Material { name = "nebieski" };
        n.zielony = new Material { name = "zielony" };
        Obiekt("Ogar").AddComponent<Ogarstatickto>();

        var plaszczyzna = Obiekt("Plaszczyzna", null, 0, 1).transform;
        var lustro = Obiekt("Lustro", null, 2, 5, 3);
        // A unit quaternion, since 4 × 0.5² = 1.
        lustro.transform.rotation = new Quaternion(0.5f, 0.5f, 0.5f, 0.5f);
        var cube = lustro.AddComponent<Cube>();
        cube.plain = plaszczyzna;
        // Each component writes to its own target, so Stan can show both results side by side.
        cube.cube = Obiekt("OdbicieCube").transform;
        var odbicie = lustro.AddComponent<test>();
        odbicie.plane = plaszczyzna;
        odbicie.cube = Obiekt("OdbicieTest").transform;
    }

    /// <summary>One player's command: a click, a joining pawn or a move of the mirrored object.</summary>
    public static void Wykonaj(string komenda)
    {
        var m = GameObject.Find("Manager").GetComponent<manager>();
        // Blank lines give no words, so FirstOrDefault yields null, which falls to default.
        string[] s = komenda.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Unparsable arguments become NaN: "lustro 2 7 x" fails the guard and is reported as
        // unknown.
        float[] p = s.Skip(1).Select(v => float.TryParse(v, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
        switch (s.FirstOrDefault())
        {
            case "gracz":
                // Created at the root with a red material; the tests expect such joining pawns to
                // end up named and placed.
                Obiekt("pionek1(Clone)").AddComponent<MeshRenderer>().material = new Material { name = "czerwony" };
                break;
            case "start":
                if (GameObject.Find("UI/STARTJUZ")) GameObject.Find("Network").GetComponent<network>().przyciskstart();
                break;
            case "rzuc":
                // Commands act only while their button is findable, so a hidden button makes the
                // click a no-op.
                if (GameObject.Find("UI/ObrazPergaminUIPLANSZA/RzucKostka"))
                {
                    // The roll comes before GrajNastepnyGracz; the tests compare each move with
                    // losuj.wynik of this roll.
                    m.gameObject.GetComponent<losuj>().Rzuc();
                    m.GrajNastepnyGracz();
                }
                break;
            case "znowu":
                if (GameObject.Find("UI/ZagrajPonownie")) m.ZagrajPonownie();
                break;
            // Needs exactly three numbers; "lustro 1 2" falls to default.
            case "lustro" when p.Length == 3 && !p.Any(float.IsNaN):
                GameObject.Find("Lustro").transform.position = new Vector3(p[0], p[1], p[2]);
                break;
            default:
                Console.WriteLine("Nieznana komenda: " + komenda);
                break;
        }
    }

    /// <summary>
    /// Find returns only objects active through all their parents, so a missing or hidden one reads
    /// ukryty.
    /// </summary>
    static string Widac(string sciezka) => GameObject.Find(sciezka) ? "widac" : "ukryty";

    public static string Stan()
    {
        var m = GameObject.Find("Manager").GetComponent<manager>();
        string stan = $"Tura: {m.gameObject.GetComponent<ktorygracz>().tekst.text}\nRzucKostka {Widac("UI/ObrazPergaminUIPLANSZA/RzucKostka")}, STARTJUZ {Widac("UI/STARTJUZ")}, ZagrajPonownie {Widac("UI/ZagrajPonownie")}\nRzut: {losuj.wynik}\n";
        for (int i = 0; i < 4; i++) stan += $"pionki[{i}]: {m.pionki[i].transform.position}\n";
        // Joining pawns not yet found are skipped rather than failing.
        foreach (var o in new[] { "pionekpierwszy", "pionekdrugi", "pionektrzeci", "pionekczwarty" }.Select(GameObject.Find).Where(o => o))
            stan += $"{o.name}: {o.transform.position} {o.GetComponent<MeshRenderer>().material.name}\n";
        // The winner text is shown only while the panel is active.
        if (m.panel.activeInHierarchy) stan += m.przycisk.text + "\n";
        foreach (var o in new[] { "Lustro", "OdbicieCube", "OdbicieTest" }.Select(GameObject.Find))
            stan += $"{o.name}: {o.transform.position} {o.transform.rotation}\n";
        return stan;
    }

    /// <summary>Runs frames until one frame changes nothing; gives the state then.</summary>
    public static string Ustal()
    {
        // At least one frame always runs; the loop stops at the first frame whose snapshot equals
        // the one before it.
        string przed, po = Stan();
        do
        {
            przed = po;
            Engine.Frame();
            po = Stan();
        } while (po != przed);
        return po;
    }

    public static void Main()
    {
        SceneManager.sceneBuilder = Zbuduj;
        // LoadScene empties GameObject.all before calling Zbuduj, so each load starts from
        // nothing.
        SceneManager.LoadScene(0);
        Console.WriteLine(Ustal());
        // Each input line runs until end of input, followed by the settled state.
        for (string linia; (linia = Console.ReadLine()) != null;)
        {
            Wykonaj(linia);
            Console.WriteLine(Ustal());
        }
    }
}
