using UnityEngine;

public class PracenjeKamere : MonoBehaviour
{
    public Rigidbody2D playerPratim;
    public float offset;
    Vector3 GdeSeNalazi;
    public float brzina;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    { //Camera follow player
        // Only y tracks the player; x and z stay fixed.
        GdeSeNalazi = new Vector3(transform.position.x,playerPratim.transform.position.y+offset,transform.position.z);
        // Time-scaled lerp gives smooth lag; if brzina * deltaTime is 1 or more the camera jumps
        // straight to the target.
        transform.position = Vector3.Lerp(transform.position, GdeSeNalazi, brzina * Time.deltaTime);
    }
}
