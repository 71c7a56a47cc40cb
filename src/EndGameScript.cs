/*
 * Shows the level manager's score, then resets it; buttons quit the game or reload scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class EndGameScript : MonoBehaviour
{
    public LevelManagerScript menadzer;
    public Text textPolje;
    void Start()
    {
        textPolje.text = "Score : " + menadzer.BrojBodova;
        // Cleared after display because the manager persists across scenes, so a restarted run
        // begins at zero.
        menadzer.BrojBodova = 0;
    }
    void Awake()
    {
        menadzer= FindObjectOfType<LevelManagerScript>();
    }
    void Update()
    {
        
    }
    public void exitGame()
    {
        Application.Quit();
    }
    public void restartGame()
    {
        SceneManager.LoadScene(1);
    }
}
