/*
 * Records the player's position and local rotation on every physics step while R is up. While R is
 * held, it pops and applies the newest pair on each step. The two lists are appended and trimmed
 * together, so equal indices belong to the same step. When both are empty, the player stays put.
 */
using System.Collections;
using UnityEngine;

public class TimeController : MonoBehaviour
{
    public GameObject player;
    public ArrayList playerPositions;
    public ArrayList playerRotations;
    public bool isReversing;

    // Start is called before the first frame update
    void Start()
    {
        playerPositions = new ArrayList();
        playerRotations = new ArrayList();
    }

    private void FixedUpdate()
    {
        if (!isReversing)
        {
            playerPositions.Add(player.transform.position);
            playerRotations.Add(player.transform.localEulerAngles);
        }
        else if (playerPositions.Count > 0 && playerRotations.Count > 0)
        {
            player.transform.position = (Vector3)playerPositions[playerPositions.Count - 1];
            playerPositions.RemoveAt(playerPositions.Count - 1);

            player.transform.localEulerAngles = (Vector3)playerRotations[playerRotations.Count - 1];
            playerRotations.RemoveAt(playerRotations.Count - 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.R))
        {
            isReversing = true;
        }
        else
        {
            isReversing = false;
        }
    }
}
