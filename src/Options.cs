using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class Options : MonoBehaviour
{
    public AudioMixer mixeta;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    //Volume
    public void JacinaZvuka(float volume)
    {
        // "volume" must match the name of a parameter exposed on the mixer; the value is in
        // decibels.
        mixeta.SetFloat("volume", volume);
    }
    //Fullscreen on or off
    public void FullScren(bool full)
    {
        Screen.fullScreen = full;
    }
    //Graphic Quality
    public void kvalitet(int kvalitet)
    {
        // The index follows the order of quality levels in the project settings.
        QualitySettings.SetQualityLevel(kvalitet);
    }
    //goes back to main menu
    public void naMineMenu()
    {
        SceneManager.LoadScene(0);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
