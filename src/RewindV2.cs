/*
 * Rewinds the player by keyframes. During normal play it stores a position and local-rotation
 * sample every few physics steps; while reversing it pops samples from the end and interpolates
 * between the newest two. RewindNow starts reversing and StopRewind ends it, and RestorePositions
 * also ends it when fewer than two samples remain. firstRun makes the first reversing step load a
 * pair at once instead of waiting for reverseCounter.
 */
using System.Collections;
using UnityEngine;

public class RewindV2 : MonoBehaviour
{
    public GameObject player;
    public ArrayList keyframes;
    public bool isReversing;
    public int keyframe = 5;
    public bool firstRun = true;

    private int frameCounter;
    private int reverseCounter;

    private Vector3 currentPosition;
    private Vector3 previousPosition;
    private Vector3 currentRotation;
    private Vector3 previousRotation;

    private CDR CoolDown;
    public GameObject effect;
    public Transform spawnPt;

    // Start is called before the first frame update
    void Start()
    {
        keyframes = new ArrayList();
        CoolDown = FindObjectOfType(typeof(CDR)) as CDR;
        effect = Resources.Load("RewindThang", typeof(GameObject)) as GameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        if (!isReversing)
        {
            // With keyframe = 5, frameCounter climbs from 0 to 5 over five steps and the sixth
            // step records, so one sample is taken per six physics steps.
            if (frameCounter < keyframe)
            {
                frameCounter++;
            }
            else
            {
                frameCounter = 0;
                keyframes.Add(new Keyframe(player.transform.position, player.transform.localEulerAngles));
            }
        }
        else
        {
            if (reverseCounter > 0)
            {
                reverseCounter--;
            }
            else if (!firstRun)
            {
                reverseCounter = keyframe;
                Debug.Log("Not first run");
                RestorePositions();
            }

            if (firstRun)
            {
                firstRun = false;
                Debug.Log("First run");
                reverseCounter = keyframe;
                RestorePositions();
            }

            // t falls from 1 to 0 as reverseCounter counts down, so the player moves from the
            // newer sample back to the older one before the next pair is loaded.
            float t = reverseCounter / (float)keyframe;
            // A rewind that RestorePositions has just ended leaves the player where it is.
            if (isReversing)
            {
                player.transform.position = Vector3.Lerp(previousPosition, currentPosition, t);
                player.transform.localEulerAngles = Vector3.Lerp(previousRotation, currentRotation, t);
            }
        }

        // Keeps at most 128 samples by dropping the oldest; with keyframe = 5 that bounds a rewind
        // to about 768 physics steps.
        if (keyframes.Count > 128)
        {
            keyframes.RemoveAt(0);
        }
    }

    private void RestorePositions()
    {
        int currentIndex = keyframes.Count - 1;
        int previousIndex = keyframes.Count - 2;

        if (previousIndex >= 0)
        {
            currentPosition = (keyframes[currentIndex] as Keyframe).position;
            previousPosition = (keyframes[previousIndex] as Keyframe).position;
            currentRotation = (keyframes[currentIndex] as Keyframe).rotation;
            previousRotation = (keyframes[previousIndex] as Keyframe).rotation;
            // Only the newer sample is removed; the older one is the newer end of the next pair.
            keyframes.RemoveAt(currentIndex);
        }
        else
        {
            // With fewer than two samples left, the rewind ends and firstRun is reset, so the next
            // rewind loads a pair immediately.
            player.GetComponent<FPC>().RewindCamDeactivated();
            isReversing = false;
            firstRun = true;
        }
    }

    public void RewindNow()
    {
        isReversing = true;
        Instantiate(effect, spawnPt.position, spawnPt.rotation);
        player.GetComponent<FPC>().RewindCamActivated();
    }

    public void StopRewind()
    {
        player.GetComponent<FPC>().RewindCamDeactivated();
        isReversing = false;
        firstRun = true;
    }
}
