// The engine's part: the scenes of the build, and contacts as the physics engine reports them.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Sceni
{
    /// <summary>
    /// Returns the first component of type T on an active object in scene order, or null; prefabs
    /// are outside the scene and never found.
    /// </summary>
    public static T Nadji<T>() where T : Object => Object.FindObjectOfType<T>();

    /// <summary>
    /// Matches only copies made by Instantiate, which append (Clone) to the name, and returns the
    /// newest one or null.
    /// </summary>
    public static GameObject Poslednji(string ime) => Engine.objects.LastOrDefault(g => g.name == ime + "(Clone)");

    /// <summary>
    /// Maps build indices 0 to 4 to builders that LoadScene calls after clearing every
    /// non-persistent object; registering again replaces the entries.
    /// </summary>
    public static void Registruj()
    {
        SceneManager.scenes[0] = Meni;
        SceneManager.scenes[1] = Igra;
        // AddComponent returns the component, so one chain creates the end screen and gives it its
        // score Text.
        SceneManager.scenes[2] = () => new GameObject("Kraj").AddComponent<EndGameScript>().textPolje = new GameObject("Score").AddComponent<Text>();
        SceneManager.scenes[3] = () => new GameObject("Opcije").AddComponent<Options>().mixeta = new AudioMixer();
        // Controls: its Back button, wired to the scripts' only back-to-menu handler.
        SceneManager.scenes[4] = () => new GameObject("Nazad").AddComponent<Options>();
    }

    // A trigger's enter or exit with the other's Collider2D, or a solid contact; only colliders touch.
    public static void Dodir(GameObject a, GameObject b, string poruka = "OnTriggerEnter2D")
    {
        // If either side has no Collider2D, no message is sent, so an enemy that has lost its
        // collider takes no further hits.
        Collider2D kolajderA = a.GetComponent<Collider2D>(), kolajderB = b.GetComponent<Collider2D>();
        if (kolajderA == null || kolajderB == null)
            return;
        bool cvrst = poruka == "OnCollisionEnter2D";
        // a gets its message before b, and b still gets its own even if a's handler removed b from
        // the scene.
        a.SendMessage(poruka, cvrst ? new Collision2D { gameObject = b } : kolajderB);
        b.SendMessage(poruka, cvrst ? new Collision2D { gameObject = a } : kolajderA);
    }

    static void Meni()
    {
        new GameObject("Meni").AddComponent<MainMenuScript>();
        var menadzer = new GameObject("LevelManager").AddComponent<LevelManagerScript>();
        // The tests expect the camera to change to boja2 at 1000 points, boja3 at 2000 and boja4
        // at 3200.
        menadzer.boja2 = new Color(0, 0, 1);
        menadzer.boja3 = new Color(0.5f, 0, 0.5f);
        menadzer.boja4 = new Color(0, 0, 0);
    }

    static GameObject Objekat(string ime, float x = 0, float y = 0, string tag = "Untagged")
    {
        var g = new GameObject(ime) { tag = tag };
        g.transform.position = new Vector3(x, y);
        g.AddComponent<Collider2D>();
        return g;
    }

    static void Igra()
    {
        var brod = Objekat("Brod");
        var kretnja = brod.AddComponent<KretnjaPlayera>();
        kretnja.player = brod.AddComponent<Rigidbody2D>();
        kretnja.pucanj = brod.AddComponent<AudioSource>();
        kretnja.textPolje = new GameObject("Score").AddComponent<Text>();
        kretnja.brzinaNagore = 5;
        kretnja.BrzinaHorizontale = 2;
        // The edge triggers sit at x 9 and -9, while the ship is expected to be placed at these
        // positions, -8 and 8.
        kretnja.pozicijaLevo = Objekat("Levo", -8).transform;
        kretnja.pozicijaDesno = Objekat("Desno", 8).transform;
        kretnja.OdaklePuca = brod.transform;
        kretnja.GdeSeSpawnSledeciDeo = Objekat("Spawn", 0, 12);
        // Prefab takes the template out of the scene, so it gets no Update and only its
        // Instantiate copies act; the same holds for the three spawn parts.
        var metak = Engine.Prefab(Objekat("Metak", tag: "Metak"));
        var skripta = metak.AddComponent<SkriptaMetka>();
        skripta.Metak = metak.AddComponent<Rigidbody2D>();
        skripta.KolkoBrzoIde = 10;
        kretnja.MetakKojiSePuca = metak;
        var neprijatelj = Engine.Prefab(Objekat("Neprijatelj"));
        var enemy = neprijatelj.AddComponent<EnemyScript>();
        enemy.BrHelta = 2;
        enemy.animator = neprijatelj.AddComponent<Animator>();
        // This points at the prefab's collider; Instantiate repoints it to the copy's own.
        enemy.colider = neprijatelj.GetComponent<Collider2D>();
        enemy.ded = neprijatelj.AddComponent<AudioSource>();
        // The tests index this array as 0 enemy, 1 cloud, 2 upgrade.
        kretnja.nizSpawnDelova = new[] { neprijatelj, Engine.Prefab(Objekat("Oblak", tag: "Oblak")), Engine.Prefab(Objekat("Upgrade", tag: "Upgrade")) };
        kretnja.Brod1 = Pratilac(metak, -1.5f);
        kretnja.Brod2 = Pratilac(metak, 1.5f);
        Objekat("NaLevo", 9, 0, "NaLevo");
        Objekat("NaDesno", -9, 0, "NaDesno");
        Objekat("Death", 0, -10, "Death");
        var kamera = new GameObject("Kamera");
        kamera.transform.position = new Vector3(0, 3, -10);
        kamera.AddComponent<Camera>();
        var pracenje = kamera.AddComponent<PracenjeKamere>();
        pracenje.playerPratim = kretnja.player;
        pracenje.offset = 3;
        pracenje.brzina = 2;
    }

    static GameObject Pratilac(GameObject metak, float x)
    {
        var g = Objekat("Pratilac", x);
        var brodic = g.AddComponent<MaliBrodic>();
        brodic.metak = metak;
        brodic.gdemetak = g.transform;
        brodic.pucanj = g.AddComponent<AudioSource>();
        // Escorts start inactive, so frames and Nadji skip them, and their Awake waits until
        // SetActive(true).
        g.SetActive(false);
        return g;
    }
}
