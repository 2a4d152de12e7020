using UnityEngine;

public class SimpleMove : MonoBehaviour
{
    private CharacterController controller;

    // Start is called before the first frame update
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 dir = Vector3.zero;

        // Axis input times 5 gives up to 5 units per second, because Move is scaled by
        // Time.deltaTime.
        dir.x = Input.GetAxis("HorizontalOne") * 5;
        dir.z = Input.GetAxis("VerticalOne") * 5;

        controller.Move(dir * Time.deltaTime);
    }
}
