using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelManagerScript : MonoBehaviour
{
    public static LevelManagerScript instanca;
    public int BrojBodova;
    public Camera kamera;
    public Color boja2,boja3,boja4;
    void Start()
    {

    }
    private void Awake()
    {
        // Keeps one manager across scene loads; any later copy destroys itself before being marked
        // persistent.
        if (instanca != null && instanca != this)//ako vec postoji instanca
        {
            Destroy(this.gameObject);
            return;
        }
        else//ako ne stavi novu 
        {
            instanca = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
    public void povecajBrojBodova()
    {
        // Colors change only on exact totals, which is reliable because score always moves in
        // steps of 100.
        BrojBodova += 100;
        //First we change background color of the screen
        if (BrojBodova == 1000)
        {
            kamera.backgroundColor = boja2;
        }
        else if (BrojBodova == 2000)
        {
            kamera.backgroundColor = boja3;
        }
        else if(BrojBodova == 3200)
        {
            kamera.backgroundColor = boja4;
        }
    }
    void Update()
    {
        
    }
    //find the main camera starting the level
    private void OnLevelWasLoaded(int level)
    {   
        // The camera is looked up again whenever the gameplay scene loads, because the old one is
        // destroyed with the previous scene.
        if(level==1)
        {
            kamera = FindObjectOfType<Camera>();
        }
    }
}
