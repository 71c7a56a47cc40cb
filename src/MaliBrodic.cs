using UnityEngine;

public class MaliBrodic : MonoBehaviour
{
    public float pucanaKolko=1f;
    float vreme;
    public Transform gdemetak;
    public GameObject metak;
    public AudioSource pucanj;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void metakPucanj()//shooting
    { 
        vreme += Time.deltaTime;
        // Fires at most once per frame, so intervals shorter than a frame behave like one shot per
        // frame.
        if (vreme>= pucanaKolko)
        {
            vreme = 0;
            pucanj.Play();
            // The bullet becomes a child of the firing point.
            Instantiate(metak,gdemetak);

        }
    }
    // Update is called once per frame
    void Update()
    {
        metakPucanj();
    }
}
