// A test for each part of the game with its rules, through the scenes of example/.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Sceni;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test shares the static engine state, so the constructor rebuilds it, and the assembly
/// attribute keeps tests from running in parallel.
/// </summary>
public class IgraTests
{
    /// <summary>
    /// Set by the Application.quitting handler added in the constructor.
    /// </summary>
    bool izasao;

    public IgraTests()
    {
        Engine.Reset();
        // The manager instance is static and would still point at the previous test's object.
        LevelManagerScript.instanca = null;
        Registruj();
        SceneManager.LoadScene(0);
        Application.quitting += () => izasao = true;
    }

    static GameObject Tag(string tag) => GameObject.FindWithTag(tag);

    static KretnjaPlayera Igraj()
    {
        Nadji<MainMenuScript>().startGame();
        return Nadji<KretnjaPlayera>();
    }

    /// <summary>
    /// Copies a prefab at the origin, then runs a zero-second frame so its Start and first Update
    /// run without moving it.
    /// </summary>
    static GameObject Stvori(GameObject prefab)
    {
        var g = GameObject.Instantiate(prefab, default, default);
        Engine.Frame(0);
        return g;
    }

    [Fact]
    public void Meni()
    {
        Nadji<MainMenuScript>().controls();
        Assert.Equal(4, SceneManager.loaded);
        Nadji<Options>().naMineMenu();
        Nadji<MainMenuScript>().izadjiIzIgre();
        Nadji<MainMenuScript>().startGame();
        // Expects izadjiIzIgre to fire Application.quitting and startGame to load scene 1.
        Assert.True(izasao && SceneManager.loaded == 1);
    }

    [Fact]
    public void Opcije()
    {
        Nadji<MainMenuScript>().loadOption();
        var opcije = Nadji<Options>();
        opcije.JacinaZvuka(-20);
        opcije.FullScren(true);
        opcije.kvalitet(2);
        opcije.mixeta.GetFloat("volume", out float db);
        Assert.Equal((-20f, true, 2), (db, Screen.fullScreen, QualitySettings.GetQualityLevel()));
    }

    [Fact]
    public void Let()
    {
        var brod = Igraj();
        Input.axes["Horizontal"] = 1;
        Engine.Frame(0.5f);
        Input.axes["Horizontal"] = 1;
        Engine.Frame(0.5f);
        Input.axes["Horizontal"] = -0.5f;
        Engine.Frame(0.5f);
        // Axis inputs 1, 1 and -0.5 sum to 1.5, and the expected x speed is that sum times
        // BrzinaHorizontale; a y speed of 5 over three 0.5 s frames gives a height of 7.5.
        Assert.Equal(new Vector2(1.5f * brod.BrzinaHorizontale, 5), brod.player.velocity);
        Assert.Equal(7.5f, brod.player.position.y);
    }

    [Fact]
    public void Pucanje()
    {
        var brod = Igraj();
        Input.down.Add("Fire1");
        Engine.Frame(0);
        Engine.Frame(0.5f);
        var metak = Nadji<SkriptaMetka>();
        Assert.True(brod.pucanj.isPlaying);
        // The bullet spawns at the ship's start (0, 0) in the zero-second frame, then moves 10 ×
        // 0.5 = 5 up.
        Assert.Equal(new Vector3(0, metak.KolkoBrzoIde * 0.5f), metak.transform.position);
        // It passes clouds and upgrades and dies on anything else, by trigger and by solid contact.
        foreach (var poruka in new[] { "OnTriggerEnter2D", "OnCollisionEnter2D" })
        {
            // A fresh copy is made each pass, since the previous one is expected to be destroyed.
            var g = Stvori(brod.MetakKojiSePuca);
            Dodir(g, brod.nizSpawnDelova[1], poruka);
            Dodir(g, brod.nizSpawnDelova[2], poruka);
            Assert.Contains(g, Engine.objects);
            Dodir(g, brod.gameObject, poruka);
            Assert.DoesNotContain(g, Engine.objects);
        }
    }

    [Fact]
    public void Pauza()
    {
        var brod = Igraj();
        // With the upgrade taken, the paused 5 s frame must still add or remove no object and
        // leave the ship at height 0.
        Dodir(brod.gameObject, Stvori(brod.nizSpawnDelova[2]));
        Input.down.Add("escape");
        Engine.Frame(0);
        int broj = Engine.objects.Count;
        Engine.Frame(5);
        Assert.Equal((0f, broj, 0f), (Time.timeScale, Engine.objects.Count, brod.player.position.y));
        Input.down.Add("escape");
        Engine.Frame(0);
        // Unpausing is expected to restore a time scale of 1 and leave the ship at rest.
        Assert.Equal((1f, default(Vector2)), (Time.timeScale, brod.player.velocity));
    }

    [Fact]
    public void Delovi()
    {
        var brod = Igraj();
        int broj = Engine.objects.Count;
        Engine.Frame(1.5f);
        Assert.Equal(broj, Engine.objects.Count);
        Engine.Frame(0.5f);
        // Nothing is expected to appear after 1.5 s, and after 0.5 s more the newest object should
        // sit at the spawn point (0, 12).
        Assert.Equal(brod.GdeSeSpawnSledeciDeo.transform.position, Engine.objects.Last().transform.position);
    }

    [Fact]
    public void Ivice()
    {
        var brod = Igraj();
        Dodir(brod.gameObject, Tag("NaLevo"));
        Assert.Equal((Vector2)brod.pozicijaLevo.position, brod.player.position);
        Dodir(brod.gameObject, Tag("NaDesno"));
        Assert.Equal((Vector2)brod.pozicijaDesno.position, brod.player.position);
    }

    [Fact]
    public void Oblaci()
    {
        var brod = Igraj();
        var oblak = brod.nizSpawnDelova[1];
        Dodir(brod.gameObject, oblak);
        Engine.Frame(0);
        // Inside a cloud, the upward speed of 5 is expected to drop to 4; two exits must restore 5
        // once, not raise it twice.
        Assert.Equal(4, brod.player.velocity.y);
        Dodir(brod.gameObject, oblak, "OnTriggerExit2D");
        Dodir(brod.gameObject, oblak, "OnTriggerExit2D");
        Assert.Equal(5, brod.brzinaNagore);
        brod.brzinaNagore = 1;
        Dodir(brod.gameObject, oblak);
        // At an upward speed of 1, entering a cloud is expected to leave it unchanged.
        Assert.Equal(1, brod.brzinaNagore);
    }

    [Fact]
    public void Pratioci()
    {
        var brod = Igraj();
        var upgrade = Stvori(brod.nizSpawnDelova[2]);
        Dodir(brod.gameObject, upgrade);
        Engine.Frame(0);
        Engine.Frame(1);
        Assert.DoesNotContain(upgrade, Engine.objects);
        // Prefabs are outside the scene, so both Metak-tagged objects are clones fired after the
        // upgrade.
        Assert.Equal(2, Engine.objects.Count(g => g.tag == "Metak"));
        Assert.True(brod.Brod1.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Neprijatelji()
    {
        var brod = Igraj();
        var neprijatelj = Stvori(brod.nizSpawnDelova[0]);
        var enemy = neprijatelj.GetComponent<EnemyScript>();
        var metak = Stvori(brod.MetakKojiSePuca);
        Dodir(metak, neprijatelj);
        Assert.Equal(1, enemy.BrHelta);
        Dodir(Stvori(brod.MetakKojiSePuca), neprijatelj);
        Assert.True(enemy.ded.isPlaying && enemy.animator.GetBool("Mrtav") && neprijatelj.GetComponent<Collider2D>() == null);
        // Sent directly because Dodir skips an object without a collider; the score must stay 100.
        neprijatelj.SendMessage("OnTriggerEnter2D", metak.GetComponent<Collider2D>()); // a hit while it dies
        Assert.Equal(100, LevelManagerScript.instanca.BrojBodova);
        Engine.Frame(0.35f);
        Assert.Contains(neprijatelj, Engine.objects);
        Engine.Frame(0.35f);
        // The dying enemy is expected to remain after 0.35 s and be gone by 0.7 s.
        Assert.DoesNotContain(neprijatelj, Engine.objects);
        var drugi = Stvori(brod.nizSpawnDelova[0]);
        Dodir(drugi, Tag("Death"));
        Assert.DoesNotContain(drugi, Engine.objects);
    }

    [Fact]
    public void BodoviIBoje()
    {
        var menadzer = LevelManagerScript.instanca;
        menadzer.BrojBodova = 300;
        Nadji<MainMenuScript>().loadOption();
        Nadji<Options>().naMineMenu();
        // If the menu scene is rebuilt, its builder adds another manager; only one is expected to
        // remain.
        Assert.Single(Engine.objects, g => g.GetComponent<LevelManagerScript>() != null); // the menu's second one went
        var brod = Igraj();
        var kamera = Nadji<Camera>();
        var promene = new List<string>();
        while (menadzer.BrojBodova < 4000)
        {
            var boja = kamera.backgroundColor;
            menadzer.povecajBrojBodova();
            if (!kamera.backgroundColor.Equals(boja))
                promene.Add($"{menadzer.BrojBodova} {kamera.backgroundColor}");
        }
        // Starting from 300 and counting up to 4000, the colour is expected to change exactly
        // three times.
        Assert.Equal(new[] { $"1000 {menadzer.boja2}", $"2000 {menadzer.boja3}", $"3200 {menadzer.boja4}" }, promene);
        Engine.Frame(0);
        Assert.Equal("Score : 4000", brod.textPolje.text);
        Dodir(brod.gameObject, Tag("Death"));
        Nadji<EndGameScript>().restartGame();
        // After a restart, the manager is expected to hold the new scene's camera rather than the
        // previous scene's.
        Assert.Same(Nadji<Camera>(), menadzer.kamera);
    }

    [Fact]
    public void Kamera()
    {
        Igraj().player.position = new Vector2(3, 0);
        Engine.Frame(1);
        Engine.Frame(0.1f);
        // The ship is moved to x 3, yet the camera is expected to keep x 0.
        Assert.Equal(new Vector3(0, 4, -10), Nadji<Camera>().transform.position);
    }

    [Fact]
    public void KrajIgre()
    {
        var brod = Igraj();
        LevelManagerScript.instanca.BrojBodova = 700;
        Dodir(brod.gameObject, Tag("Death"));
        Engine.Frame(0);
        var kraj = Nadji<EndGameScript>();
        // A death at 700 points is expected to show that score and reset the count to 0.
        Assert.Equal(("Score : 700", 0), (kraj.textPolje.text, LevelManagerScript.instanca.BrojBodova));
        kraj.exitGame();
        kraj.restartGame();
        Engine.Frame(0);
        Assert.True(izasao);
        Assert.Equal("Score : 0", Nadji<KretnjaPlayera>().textPolje.text);
    }
}
