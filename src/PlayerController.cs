using UnityEngine;

/// <summary>
/// Walks while canMove, uses the console in range with E, and drops a held item with the right
/// mouse button.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public bool canMove;
    public bool canChild;
    public bool gotChild;
    public GameObject pickedUpArm;
    public bool isInRange;
    public bool usedConsole;
    public GameObject console;

    private CharacterController controller;

    // Start is called before the first frame update
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (canMove)
        {
            Vector3 dir = Vector3.zero;

            // Up to 5 units per second, as in SimpleMove.
            dir.x = Input.GetAxis("Horizontal") * 5;
            dir.z = Input.GetAxis("Vertical") * 5;

            controller.Move(dir * Time.deltaTime);
        }

        if (isInRange && Input.GetKeyDown(KeyCode.E))
        {
            usedConsole = true;
        }

        if (gotChild && Input.GetMouseButtonDown(1))
        {
            canChild = false;
            pickedUpArm.SetActive(false);
        }
    }
}
