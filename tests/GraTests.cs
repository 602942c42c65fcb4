/*
 * Tests drive the game the way the example does: the constructor rebuilds scene 0 and runs one
 * frame, each test sends command lines through Scena.Wykonaj, settles with Scena.Ustal or
 * Engine.Frame, then reads positions, texts and materials back through GameObject.Find.
 * GameObject.all and losuj.wynik are static, so the LoadScene in the constructor is what gives
 * every test a fresh board instead of the previous test's objects.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test starts on scene 0 after its first frame, as the example builds and runs it.
public class GraTests
{
    public GraTests()
    {
        SceneManager.sceneBuilder = Scena.Zbuduj;
        SceneManager.LoadScene(0);
        // One frame here runs the Start of every enabled behaviour, so tests begin after scene
        // setup, as the example's first Ustal does.
        Engine.Frame();
    }

    /// <summary>
    /// Looked up on each use rather than stored, so it reads whichever Manager is current in
    /// GameObject.all.
    /// </summary>
    static manager m => GameObject.Find("Manager").GetComponent<manager>();
    static string Kto => m.gameObject.GetComponent<ktorygracz>().kto;
    /// <summary>
    /// pionki[i] starts at x = -(i + 1) from Zbuduj, so any x of 0 or more means the pawn has moved
    /// onto a field.
    /// </summary>
    static float X(int pionek) => m.pionki[pionek].transform.position.x;

    static void Wygraj()
    {
        // Rolls until the replay button becomes findable, capped at 1000 commands so a game that
        // never ends cannot hang the test.
        for (int i = 0; i < 1000 && !GameObject.Find("UI/ZagrajPonownie"); i++) Scena.Wykonaj("rzuc");
    }

    [Fact]
    public void LustroOdbijaWysokoscIObrot()
    {
        // With Plaszczyzna at y = 1, a mirror at y = 7 gives the expected y of 1 - (7 - 1) = -5,
        // while x and z are kept.
        Scena.Wykonaj("lustro 2 7 -3");
        Scena.Ustal();
        Transform cube = GameObject.Find("OdbicieCube").transform, test = GameObject.Find("OdbicieTest").transform;
        Assert.Equal(new Vector3(2, -5, -3), cube.position);
        Assert.Equal(new Quaternion(-0.5f, 0.5f, -0.5f, 0.5f), cube.rotation);
        Assert.Equal(new Vector3(2, -5, -3), test.position);
        Assert.Equal(new Quaternion(-0.5f, -0.5f, -0.5f, 0.5f), test.rotation);
    }

    [Fact]
    public void DolaczajacePionkiSaNazwaneStawianeIBarwione()
    {
        // A frame runs after each join, before the next pionek1(Clone) is created.
        for (int i = 0; i < 4; i++)
        {
            Scena.Wykonaj("gracz");
            Engine.Frame();
        }
        Scena.Ustal();
        var nazwy = new[] { "pionekpierwszy", "pionekdrugi", "pionektrzeci", "pionekczwarty" }.Select(GameObject.Find).ToArray();
        // Pawns in join order must stand on PozycjaPionka1 to 4, and the expected colours follow
        // that order.
        Assert.Equal(Enumerable.Range(1, 4).Select(i => GameObject.Find("PozycjaPionka" + i).transform.position), nazwy.Select(p => p.transform.position));
        Assert.Equal(new[] { "czerwony", "zolty", "nebieski", "zielony" }, nazwy.Select(p => p.GetComponent<MeshRenderer>().material.name));
    }

    [Fact]
    public void StartKonczyPrzypinaniePionkow()
    {
        Scena.Wykonaj("gracz");
        Scena.Ustal();
        Transform pionek = GameObject.Find("pionekpierwszy").transform;
        // Before start, a pawn moved away is put back on its spot when the scene settles.
        pionek.position = new Vector3(9, 9, 9);
        Scena.Ustal();
        Assert.Equal(GameObject.Find("PozycjaPionka1").transform.position, pionek.position);
        Scena.Wykonaj("start");
        // After start, STARTJUZ is hidden and the same move is left alone.
        pionek.position = new Vector3(9, 9, 9);
        Scena.Ustal();
        Assert.Null(GameObject.Find("UI/STARTJUZ"));
        Assert.Equal(new Vector3(9, 9, 9), pionek.position);
    }

    [Fact]
    public void TuraZaczynaSieOdGraczaIAKostkaJestTylkoWTurze()
    {
        Assert.Equal("Gracz I", GameObject.Find("UI/KtoGra").GetComponent<Text>().text);
        Assert.NotNull(GameObject.Find("UI/ObrazPergaminUIPLANSZA/RzucKostka"));
        // Any text that is not a player's turn hides the dice, so the next rzuc is ignored and
        // pawn 0 keeps its starting x of -1.
        m.gameObject.GetComponent<ktorygracz>().kto = "Koniec";
        Scena.Ustal();
        Assert.Null(GameObject.Find("UI/ObrazPergaminUIPLANSZA/RzucKostka"));
        Scena.Wykonaj("rzuc");
        Assert.Equal(-1, X(0));
    }

    [Fact]
    public void RzutDajeOdJednegoDoSzesciu()
    {
        // With 200 rolls the chance that 1 or 6 never shows is below one in 10^15.
        var rzuty = Enumerable.Range(0, 200).Select(_ => { m.gameObject.GetComponent<losuj>().Rzuc(); return losuj.wynik; }).ToList();
        Assert.Equal((1, 6), (rzuty.Min(), rzuty.Max()));
    }

    [Fact]
    public void RuchStawiaPionekNaPoluIPrzekazujeTure()
    {
        string[] nastepni = { "Gracz II", "Gracz III", "Gracz IV", "Gracz I" };
        for (int i = 0; i < 4; i++)
        {
            Scena.Wykonaj("rzuc");
            Assert.Equal((losuj.wynik - 1, nastepni[i]), (X(i), Kto));
        }
        float przed = X(0);
        Scena.Wykonaj("rzuc");
        // The second move counts on from the pawn's field: x grows by exactly the roll.
        Assert.Equal(przed + losuj.wynik, X(0));
    }

    [Fact]
    public void WygranaPokazujePanelIKonczyRuchy()
    {
        Wygraj();
        string kto = Kto;
        // The winner's pawn stands on Pole71, the last of the 72 fields.
        Assert.Equal(71, X(Array.IndexOf(new[] { "Gracz I", "Gracz II", "Gracz III", "Gracz IV" }, kto)));
        Assert.True(m.panel.activeInHierarchy);
        Assert.Equal($"Wygrał {kto}!\nZagraj ponownie", m.przycisk.text);
        var pozycje = m.pionki.Select(p => p.transform.position).ToArray();
        // After a win, further rolls change neither the turn nor any pawn.
        Scena.Wykonaj("rzuc");
        Assert.Equal(kto, Kto);
        Assert.Equal(pozycje, m.pionki.Select(p => p.transform.position));
    }

    [Fact]
    public void ZagrajPonownieDajeNowaPlansze()
    {
        Wygraj();
        // Replay must give back the turn to Gracz I, hide the panel and button, and start pawns
        // again so a first roll lands on x = roll - 1.
        Scena.Wykonaj("znowu");
        Scena.Ustal();
        Assert.Equal("Gracz I", Kto);
        Assert.Null(GameObject.Find("UI/Panel"));
        Assert.Null(GameObject.Find("UI/ZagrajPonownie"));
        Scena.Wykonaj("rzuc");
        Assert.Equal(losuj.wynik - 1, X(0));
    }
}
