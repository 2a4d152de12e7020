/*
 * Lets a player pick up this item by clicking it within 5 units, parenting it to a holder under
 * that player's camera and mirroring the pickup for the other player. Start picks the owner by
 * height. A past item carries its linked otherItem to the other player, while a present item
 * spawns a Resources copy that DupeBehaviour hands to the other player. Each frame, a false
 * canChild on the owner's PlayerController releases the item. Pickups disable every ObjectFloater
 * found at Start, and middle-click re-enables them.
 */
using UnityEngine;

public class PickUpStuff : MonoBehaviour
{
    //player assignments
    ObjectFloater[] floaters;
    [Header("Ref Scripts / People")]
    public Outline outline;
    public GameObject player;
    public GameObject otherPlayer;
    public GameObject otherItem;
    public string gameObjectToFind;
    public GameObject foundObjectToSpawn;



    //conditions
    [Header("Conditions")]
    public bool isPast;
    public bool isInRange;
    public bool isPickedUp;

    //audio
    [Header("Audio")]
    AudioSource AS;
    AudioManager AM;


    void Start()
    {

        outline = GetComponent<Outline>();
        // For example, y = 45 belongs to Player One with isPast true, while y = 40 exactly falls
        // to Player Two with isPast false.
        if (transform.position.y > 40)
        {
            player = GameObject.Find("Player One");
            otherPlayer = GameObject.Find("Player Two");
            isPast = true;
        }
        else
        {
            player = GameObject.Find("Player Two");
            otherPlayer = GameObject.Find("Player One");
            isPast = false;
        }

        // This prefab is instantiated only by the present branch of OnMouseDown.
        foundObjectToSpawn = (GameObject)Resources.Load(gameObjectToFind);
        // The floater list is captured once, so floaters created later are not toggled.
        floaters = FindObjectsOfType<ObjectFloater>();
        AS = GetComponent<AudioSource>();
        AM = FindObjectOfType<AudioManager>();
    }

    void Update()
    {

        // The two checks are separate, so a distance of exactly 5 matches neither and keeps the
        // previous frame's value.
        if (Vector3.Distance(transform.position, player.transform.position) < 5)
        {
            isInRange = true;
        }
        if (Vector3.Distance(transform.position, player.transform.position) > 5)
        {
            isInRange = false;
        }

        // This runs every frame while canChild is false, not only once after a pickup. For a
        // present item it also frees otherItem and clears the other player's canChild and arm.
        if (player.GetComponent<PlayerController>().canChild == false)
        {

            isPickedUp = false;
            transform.parent = null;
            player.GetComponent<PlayerController>().gotChild = false;
            if (isPast == false)
            {
                otherItem.GetComponent<PickUpStuff>().isPickedUp = false;
                otherItem.transform.parent = null;
                otherPlayer.GetComponent<PlayerController>().canChild = false;
                otherPlayer.GetComponent<PlayerController>().pickedUpArm.SetActive(false);
            }
        }

        // Middle-click only acts on an item that has its own ObjectFloater, and it then re-enables
        // all captured floaters.
        if (Input.GetMouseButtonDown(2) && GetComponent<ObjectFloater>() != null)
        {
            foreach (ObjectFloater floater in floaters)
            {
                floater.enabled = true;
            }
        }
    }

    void OnMouseOver()
    {

        outline.enabled = true;
        print("can pick up");


    }

    void OnMouseDown()
    {
        if (isInRange == true)
        {
            isPickedUp = true;
            outline.enabled = false;

            // The holder is found by a fixed child path under the player, and the same path is
            // used for the other player below.
            transform.parent = player.transform.Find("CamHolder/Player Camera/PickUpStuffLocation").transform;
            transform.position = new Vector3(transform.parent.position.x, transform.parent.position.y, transform.parent.position.z);

            // The held item is given a fixed local tilt of -90 on x relative to the holder.
            transform.localEulerAngles = new Vector3(-90, 0, 0);
            player.GetComponent<PlayerController>().gotChild = true;
            player.GetComponent<PlayerController>().canChild = true;
            AS.PlayOneShot(AM.pickedUpSFX);

            foreach (ObjectFloater floater in floaters)
            {
                floater.enabled = false;
            }

            if (isPast == false)
            {

                // The copy appears at otherItem's position, and DupeBehaviour receives the other
                // player's holder and controller.
                GameObject objectToSpawn = Instantiate(foundObjectToSpawn, otherItem.transform.position, Quaternion.identity);
                objectToSpawn.GetComponent<DupeBehaviour>().newParent = otherPlayer.transform.Find("CamHolder/Player Camera/PickUpStuffLocation").gameObject;
                objectToSpawn.GetComponent<DupeBehaviour>().player = otherPlayer.GetComponent<PlayerController>();


                otherPlayer.GetComponent<PlayerController>().gotChild = true;
                otherPlayer.GetComponent<PlayerController>().canChild = true;
            }
            if (isPast == true)
            {
                otherItem.GetComponent<PickUpStuff>().isPickedUp = true;
                otherItem.GetComponent<Outline>().enabled = false;


                // otherItem is snapped to the other player's holder the same way this item was.
                otherItem.transform.parent = otherPlayer.transform.Find("CamHolder/Player Camera/PickUpStuffLocation").transform;
                otherItem.transform.position = new Vector3(otherItem.transform.parent.position.x, otherItem.transform.parent.position.y, otherItem.transform.parent.position.z);
                otherPlayer.GetComponent<PlayerController>().gotChild = true;
                otherPlayer.GetComponent<PlayerController>().canChild = true;

                // This copies the world rotation this item has after its -90 tilt, so both held
                // items face alike.
                otherItem.transform.rotation = transform.rotation;

            }

            // Both players' arms are shown whichever branch ran.
            player.GetComponent<PlayerController>().pickedUpArm.SetActive(true);
            otherPlayer.GetComponent<PlayerController>().pickedUpArm.SetActive(true);
        }

    }

    void OnMouseExit()
    {
        outline.enabled = false;
    }
}
