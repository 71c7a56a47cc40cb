// The start: one run played as a player would; a click calls the handler its button is wired to.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Sceni;

class Program
{
    /// <summary>
    /// Runs one frame of the given seconds (0 runs Start and Update without movement), then prints
    /// the step and the scene index, followed by either the ship's HUD, speed, position, bullet
    /// count and camera, or the end screen's text when no ship controller is found.
    /// </summary>
    static void Korak(string korak, float sekundi = 0)
    {
        Engine.Frame(sekundi);
        var kretnja = Nadji<KretnjaPlayera>();
        var kraj = Nadji<EndGameScript>();
        var kamera = Nadji<Camera>();
        Console.WriteLine($"{korak} | scene {SceneManager.loaded}" + (kretnja != null ?
            $", HUD \"{kretnja.textPolje.text}\", speed {kretnja.player.velocity}, ship {kretnja.player.position}, bullets {Engine.objects.Count(g => g.tag == "Metak")}, camera {kamera.transform.position} {kamera.backgroundColor}" :
            kraj != null ? $", shows \"{kraj.textPolje.text}\"" : ""));
    }

    static void Main()
    {
        // Scene builders must be registered before LoadScene, which calls the one stored under the
        // given index.
        Registruj();
        Application.quitting += () => Console.WriteLine("Exit: the game quit");
        SceneManager.LoadScene(0);
        Nadji<MainMenuScript>().loadOption();
        var opcije = Nadji<Options>();
        opcije.JacinaZvuka(-20);
        opcije.FullScren(true);
        opcije.kvalitet(2);
        // Reads back the volume that JacinaZvuka(-20) is expected to store; db stays 0 if the
        // mixer holds no volume entry.
        opcije.mixeta.GetFloat("volume", out float db);
        Korak($"Options: volume {db} dB, full screen {Screen.fullScreen}, quality {QualitySettings.GetQualityLevel()}");
        opcije.naMineMenu();
        Korak("Back");
        Nadji<MainMenuScript>().controls();
        Korak("Controls");
        Nadji<Options>().naMineMenu();
        Nadji<MainMenuScript>().startGame();
        Korak("Back, Start", 0.1f);
        var kretnja = Nadji<KretnjaPlayera>();
        var brod = kretnja.gameObject;
        // Axis and button input is cleared at the end of every frame, so each value set here lasts
        // only until the next Korak.
        Input.axes["Horizontal"] = 1;
        Korak("Right", 0.1f);
        Input.axes["Horizontal"] = -1;
        Korak("Left", 0.1f);
        Input.down.Add("Fire1");
        Korak("Fire1", 0.1f);
        // Poslednji returns the newest Metak clone, so the position printed next belongs to the
        // bullet just fired.
        var metak = Poslednji("Metak").transform;
        Korak($"Shot sound {kretnja.pucanj.isPlaying}, bullet at {metak.position}, a frame on", 0.1f);
        Input.down.Add("escape");
        Korak($"Bullet at {metak.position}; escape", 0.1f);
        // A frame's deltaTime is its seconds times Time.timeScale, so with a time scale of 0 this
        // 1 s frame moves nothing.
        Korak($"1 s on, time scale {Time.timeScale}", 1);
        Input.down.Add("escape");
        Korak("Escape", 0.1f);
        while (kretnja.nizSpawnDelova.Any(deo => Poslednji(deo.name) == null))
            Engine.Frame(0.5f);
        Korak("Spawned so far: an enemy, a cloud, an upgrade");
        while (LevelManagerScript.instanca.BrojBodova < 1000)
        {
            Engine.Frame(0.5f);
            // Picks the newest object whose EnemyScript still has health; objects without that
            // script give null, and null > 0 is false.
            var enemy = Engine.objects.Select(g => g.GetComponent<EnemyScript>()).LastOrDefault(e => e?.BrHelta > 0);
            if (enemy == null)
                continue;
            for (int i = 0; i < 2; i++)
            {
                Input.down.Add("Fire1");
                // A 0.05 s frame lets the shot appear before the newest bullet is touched to the
                // enemy.
                Engine.Frame(0.05f);
                Dodir(Poslednji("Metak"), enemy.gameObject);
            }
            Engine.Frame(0.7f);
            Korak($"Two hits: death sound {enemy.ded.isPlaying}, collider {enemy.gameObject.GetComponent<Collider2D>() != null}, Mrtav {enemy.animator.GetBool("Mrtav")}; 0.7 s on, gone {!Engine.objects.Contains(enemy.gameObject)}");
        }
        var oblak = Poslednji("Oblak");
        Dodir(brod, oblak);
        Korak("Into a cloud");
        Dodir(brod, oblak, "OnTriggerExit2D");
        Korak("Out of it");
        Dodir(brod, Poslednji("Upgrade"));
        Korak("Upgrade", 0.1f);
        Korak($"Escorts {kretnja.Brod1.activeSelf} {kretnja.Brod2.activeSelf}, 1 s on", 1);
        foreach (var ivica in new[] { "NaLevo", "NaDesno", "Death" })
        {
            // Death comes last, since after it the tests find the end screen; each touch is
            // followed by a zero-second frame from Korak.
            Dodir(brod, GameObject.FindWithTag(ivica));
            Korak(ivica);
        }
        Nadji<EndGameScript>().restartGame();
        Korak("Restart", 0.1f);
        // Restart builds a new ship, so the controller is looked up again instead of reusing
        // kretnja.
        Dodir(Nadji<KretnjaPlayera>().gameObject, GameObject.FindWithTag("Death"));
        Korak("Death");
        Nadji<EndGameScript>().exitGame();
    }
}
