using UnityEngine;

public class SkriptaMetka : MonoBehaviour
{
    public Rigidbody2D Metak;
    public float KolkoBrzoIde;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Kretnja()
    {
        //velocity of the missle bullets constant velocity in the up direction.
        Metak.velocity = new Vector2(Metak.velocity.x, KolkoBrzoIde);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {   
        //if it doesnt touch cloud or upgrade it destroys
        if (collision.tag != "Oblak" && collision.tag != "Upgrade")
        {
            Destroy(this.gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Same rule for solid contacts, so bullets vanish on any non-trigger collider apart from
        // these tags.
        if (collision.gameObject.tag != "Oblak" && collision.gameObject.tag!="Upgrade")
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Kretnja();
    }
}
