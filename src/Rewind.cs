/*
 * Records this object's position and rotation on every physics step and, while R is held, replays
 * them newest first. Record inserts at the front and drops from the back, so index 0 is the newest
 * remaining pose. RewindStep consumes from index 0 and stops the rewind when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Rewind : MonoBehaviour
{
    public float recordedTime = 5f;
    private bool isRewinding;
    private List<AtPointofTime> pointsofTime;

    // Start is called before the first frame update
    void Start()
    {
        pointsofTime = new List<AtPointofTime>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            isRewinding = true;
        }

        if (Input.GetKeyUp(KeyCode.R))
        {
            StopRewind();
        }

        Debug.Log(isRewinding);
    }

    void FixedUpdate()
    {
        if(isRewinding == true)
        {
            RewindStep();
        }
        else
        {
            Record();
        }
    }

    private void RewindStep()
    {
        if (pointsofTime.Count > 0)
        {
            AtPointofTime point = pointsofTime[0];
            transform.position = point.pos;
            transform.rotation = point.rot;
            pointsofTime.RemoveAt(0);
        }
        else
        {
            StopRewind();
        }
    }

    private void Record()
    {
        // Caps the history near recordedTime seconds: with 5 and a step of 0.02 the limit is 250,
        // and the list settles at 251 entries because removal happens before each insert.
        if (pointsofTime.Count > Mathf.Round(recordedTime / Time.fixedDeltaTime))
        {
            pointsofTime.RemoveAt(pointsofTime.Count - 1);
        }

        pointsofTime.Insert(0, new AtPointofTime(transform.position, transform.rotation));
    }

    public void StopRewind()
    {
        isRewinding = false;
    }
}
