using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void controls()
    {
        // Scene indices follow the build order: 0 menu, 1 game, 2 game over, 3 options, 4
        // controls.
        SceneManager.LoadScene(4);
    }
    public void startGame()
    {
        SceneManager.LoadScene(1);
    }
    public void loadOption()
    {
        SceneManager.LoadScene(3);
    }
    public void izadjiIzIgre()
    {
        // Has no effect in the Unity editor, only in a built player.
        Application.Quit();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
