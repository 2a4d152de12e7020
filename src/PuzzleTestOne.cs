/*
 * One component runs both halves of a console-and-barrier puzzle, and the isConsole or isResult
 * flag picks the role for each instance. Each frame the console pushes its isLocked value to the
 * barrier. The barrier then shows the locked or unlocked material and makes its collider solid or
 * a trigger. When a player in range sets usedConsole, the console clears that flag and unlocks.
 */
using UnityEngine;

public class PuzzleTestOne : MonoBehaviour {

    [Header("Puzzle Components")]
    public GameObject console;
    public GameObject result;

    public bool isConsole, isResult;

    public GameObject playerController;
    public Outline outline;

    [Header("Puzle Status")]
    public bool canUseConsole;
    public bool isLocked;

    public Material locked, unlocked;

    public Mesh meshy;
    public MeshRenderer myMesh;
    public BoxCollider myCollider;
    // Start is called before the first frame update
    void Start() {
        // Both materials are loaded by name from a Resources folder.
        locked = Resources.Load("BarrierLocked", typeof(Material)) as Material;
        unlocked = Resources.Load("BarrierUnlocked", typeof(Material)) as Material;
        meshy = GetComponent<MeshFilter>().mesh;
        myMesh = GetComponent<MeshRenderer>();
        myCollider = GetComponent<BoxCollider>();
        if (isConsole == true) {
            console = gameObject;
            // The found object must carry this component, because Update writes its isLocked every
            // frame.
            result = GameObject.Find("Barrier");
            outline = GetComponent<Outline>();
            // The outline stays hidden until the mouse hovers; barriers keep it null, which the
            // mouse handlers check.
            outline.enabled = false;
        }
        if (isResult == true) {
            console = GameObject.Find("ConsoleOne");
            result = gameObject;
            outline = null;
        }
        // This stays null until the player enters the console's trigger.
        playerController = null;
    }

    // Update is called once per frame
    void Update() {
        if (isResult == true && isLocked == true) {
            myMesh.material = locked;
            myCollider.isTrigger = false; //Sets barrier work
        }
        if (isResult == true && isLocked == false) {
            myMesh.material = unlocked;
            myCollider.isTrigger = true; // Sets barrier to not work
        }

        if (isConsole == true && isLocked == true) {
            // The console overwrites the barrier's flag every frame, so the console's own isLocked
            // decides the barrier's state.
            result.GetComponent<PuzzleTestOne>().isLocked = true; // Initially sets barrier as locked
        }
        if(isConsole == true && isLocked == false) {
            result.GetComponent<PuzzleTestOne>().isLocked = false; // Sets barrier as unlocked
        }
        if (playerController != null && playerController.GetComponent<PlayerController>().usedConsole == true) { // Checks for console activity and barrier response
            // The flag is cleared so that one press is handled only once.
            playerController.GetComponent<PlayerController>().usedConsole = false;
            if (isConsole == true) {
                isLocked = false;
            }
        }
    }


    void OnMouseOver() {
        if (outline != null) {
            outline.enabled = true;
        }
    }
    void OnMouseExit() {
        if (outline != null) {
            outline.enabled = false;
        }
    }
    void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") {
            if (isConsole == true) {
                canUseConsole = true;
                other.GetComponent<PlayerController>().isInRange = true;
                other.GetComponent<PlayerController>().console = gameObject;
                // Only consoles store the player, so only they react to usedConsole.
                playerController = other.gameObject;
            }
        }
    }
    void OnTriggerExit(Collider other) {
        if (other.tag == "Player") {
            if (isConsole == true) {
                canUseConsole = false;
                other.GetComponent<PlayerController>().isInRange = false;
                other.GetComponent<PlayerController>().console = null;
                playerController = null;
            }
        }
    }
}
