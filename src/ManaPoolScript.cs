/*
 * Lets the player refill mana by clicking this object while within 5 units of it. The click sets
 * the mana on CamSwitch to 100 and has ManaUI refresh, then destroys the object unless isInfinite
 * is set. The sound plays only when mana was not already 100. Hovering in range shows the outline,
 * and leaving the object hides it.
 */
using UnityEngine;

public class ManaPoolScript : MonoBehaviour
{   public bool isInfinite;
    Outline outline;
    bool isInRange;
    public GameObject player;
    AudioSource AS;
    AudioManager AM;

    void Start()
    {
        outline = GetComponent<Outline>();
        AS = GetComponent<AudioSource>();
        outline.enabled = false;
        AM = FindObjectOfType<AudioManager>();
    }

    void Update()
    {
        // The range flag is recomputed each frame, and OnMouseDown reads it. A distance of exactly
        // 5 counts as out of range.
        if (Vector3.Distance(transform.position, player.transform.position) < 5)
        {
            isInRange = true;
        }
        else
        {
            isInRange = false;
        }
    }

    void OnMouseDown()
    {
        if (isInRange == true)
        {
            // Mana is checked before it is overwritten, so clicking at full mana is silent but
            // still refills and still consumes a finite pool.
            if (FindObjectOfType<CamSwitch>().mana != 100)
            {
                AS.PlayOneShot(AM.manaWell);
            }
            FindObjectOfType<CamSwitch>().mana = 100;
            FindObjectOfType<ManaUI>().ManaRefill();
            if (isInfinite == false)
            {
                Destroy(gameObject);
            }
           
        }
    }

    void OnMouseOver()
    {
        if (Vector3.Distance(transform.position, player.transform.position) < 5)
        {
            outline.enabled = true;
            print("can mana up");
        }
       
    }

    void OnMouseExit()
    {
        outline.enabled = false;
    }
}
