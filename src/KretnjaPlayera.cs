using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class KretnjaPlayera : MonoBehaviour
{
    public Rigidbody2D player;
    /// <summary>
    /// svakihKolkoSpawn is the number of seconds between spawned cloud parts.
    /// </summary>
    public float brzinaNagore, BrzinaHorizontale,svakihKolkoSpawn= 2f;
    public bool pauza;
    public Transform pozicijaLevo, pozicijaDesno;
    public GameObject MetakKojiSePuca;
    public Transform OdaklePuca;
    public GameObject GdeSeSpawnSledeciDeo;
    public GameObject[] nizSpawnDelova;
    bool upgradovan;
    public GameObject Brod1,Brod2;
    public LevelManagerScript menadzer;
    public Text textPolje;
    float vreme;
    public AudioSource pucanj;
    private void Awake()
    {
        menadzer = FindObjectOfType<LevelManagerScript>();
    }
    // Start is called before the first frame update
    void Start()
    {

    }
    void Kretnja()
    {
        // Constant velocity in the up direction.
        player.velocity = new Vector2(player.velocity.x, brzinaNagore);

        // Horizontal input (Left/right arrow key or A/D)
        float Horizontal = Input.GetAxis("Horizontal");
        //We go right
        if (Horizontal > 0.1f)
        {
            // Adds to the current x velocity each frame rather than setting it, so sideways speed
            // builds up while the key is held.
            player.velocity = new Vector2(player.velocity.x + BrzinaHorizontale * Horizontal, player.velocity.y);
        }
        //We go left
        else if (Horizontal < -0.1f)
        {
            // Horizontal is negative here, so subtracting its negated value also pushes velocity
            // further left.
            player.velocity = new Vector2(player.velocity.x-BrzinaHorizontale*(-Horizontal), player.velocity.y);
        }
        //Shooting
        if (Input.GetButtonDown("Fire1") && !pauza)
        {
            pucanj.Play();//Shooting Music
            // Spawned as a child of OdaklePuca, so the bullet starts at the firing point.
            Instantiate(MetakKojiSePuca, OdaklePuca);
        }
        //Pause Game
        if (Input.GetKeyDown("escape"))
        {   
            //We pause the game
            if (pauza==false)
            {
                // Freezing timeScale stops physics and deltaTime timers, but Update and input
                // still run, so escape can unpause.
                Time.timeScale = 0f;
                pauza = true;
                player.velocity = new Vector2(player.velocity.x, player.velocity.y);
            }
            //We resume the game
            else
            {
                // Clears velocity on resume so accumulated sideways speed does not carry over.
                player.velocity = new Vector2(0, 0);
                Time.timeScale = 1f;
                pauza =false;
            }
        }
    }
    void StvaranjeNovogDela()
    {
        vreme += Time.deltaTime;
        // Accumulated frame time; with the default of 2, a new part appears every two seconds of
        // unpaused play.
        if (vreme >= svakihKolkoSpawn)
        {   
            //respawn next  part of cloud after period of time in that time region.
            vreme = 0;
            Quaternion rotacija = GdeSeSpawnSledeciDeo.transform.rotation;
            Vector3 spawn = new Vector3(GdeSeSpawnSledeciDeo.transform.position.x,GdeSeSpawnSledeciDeo.transform.position.y,0);
            // Random.Range with ints excludes the upper bound, so every index is valid; an empty
            // array would fail here.
            int nizRandom = Random.Range(0, nizSpawnDelova.Length);
            Instantiate(nizSpawnDelova[nizRandom],spawn,rotacija);
        }
    }
    void upgrade()
    {
        Brod1.SetActive(true);
        Brod2.SetActive(true);

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {   
        //If player touches something that has tag NaLevo/NaDesno he is teleported to left/right side of the screen.
        if (collision.tag == "NaLevo")
        {
            // Edge triggers wrap the ship to the opposite side by moving the body directly.
            player.position = pozicijaLevo.position;
        }
        else if(collision.tag == "NaDesno")
        {
            player.position = pozicijaDesno.position;
        }
        //player dies
        else if(collision.tag=="Death")
        {
            Destroy(this.gameObject);
            // Loads the game-over scene, where EndGameScript reads the score from the persistent
            // manager.
            SceneManager.LoadScene(2);
        }
        //players speed goes down when he touches cloud
        else if (collision.tag == "Oblak" && brzinaNagore>1)
        {
            brzinaNagore--;
        }
        //player gets upgraded with upgrade.
        else if(collision.tag=="Upgrade")
        {
            Destroy(collision.gameObject);
            upgradovan=true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        //players speed returns to normal when he stops touching clouds.
        if (collision.tag == "Oblak" && brzinaNagore<5)
        {
            brzinaNagore++;
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {

    }
    // Update is called once per frame
    void Update()
    {
        textPolje.text = "Score : "+menadzer.BrojBodova;//text field
        Kretnja();
        StvaranjeNovogDela();
        //player gets the upgrades
        if(upgradovan)
        {
            // Runs every frame once set; activating the escort ships again has no further effect.
            upgrade();
            
        }
    }
}
