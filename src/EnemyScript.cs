/*
 * Counts bullet hits on an enemy; the final hit plays a sound, awards points through the level
 * manager and runs a delayed death animation before removal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class EnemyScript : MonoBehaviour
{
    public int BrHelta;
    public Animator animator;
    public Collider2D colider;
    public LevelManagerScript menadzer;
    public AudioSource ded;
    // Start is called before the first frame update
    void Start()
    {
        menadzer = FindObjectOfType<LevelManagerScript>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag== "Metak")
        {
            BrHelta--;
            if (BrHelta == 0)
            {   
                ded.Play();
                StartCoroutine(unisti());
                menadzer.povecajBrojBodova();
            }
        } 
        // Touching a Death object removes the enemy at once, without awarding points.
        if(collision.tag=="Death")
        {
            Destroy(this.gameObject);
        }
    }
    IEnumerator unisti()
    {
        // Removing the collider first stops further hits from counting during the 0.7 second death
        // animation.
        Destroy(colider);
        
        animator.SetBool("Mrtav",true);
        yield return new WaitForSeconds(.7f);
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
