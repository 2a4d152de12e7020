/*
 * Tests the recording and playback of poses by Rewind on the crate, RewindV2, and TimeController
 * on Player One. Walk sets each frame's x and Y angle to the frame number, so each recorded pose
 * can be recognised by its value. HeldR holds R across frames, records x after each frame and then
 * releases R. The lists it returns are compared with the expected order of playback.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RewindTests : LevelTest
{
    /// <summary>Moves the object one unit along +X a frame, from x = 1 to x = count.</summary>
    void Walk(string name, int count)
    {
        // After Walk(name, n) the object is at x = n with a Y angle of n degrees.
        for (int x = 1; x <= count; x++)
        {
            Find(name).transform.position = new Vector3(x, 0, 0);
            Find(name).transform.localEulerAngles = new Vector3(0, x, 0);
            Frames(1);
        }
    }

    List<float> HeldR(string name, int frames)
    {
        var xs = new List<float>();
        // The key is pressed before the first frame so every frame in the loop sees it held, and
        // it is released afterwards so later frames record again.
        Host.Press(KeyCode.R);
        for (int frame = 0; frame < frames; frame++)
        {
            Frames(1);
            xs.Add(Find(name).transform.position.x);
        }
        Host.Release(KeyCode.R);
        return xs;
    }

    [Fact]
    public void CrateRetracesItsPosesNewestFirst()
    {
        Walk("Crate", 5);
        // The walk ends at x = 5, so the first three frames of playback still read 5.
        Assert.Equal(new List<float> { 5, 5, 5 }, HeldR("Crate", 3));

        // Released, it records again; held again, it plays back to the oldest pose and stays.
        Frames(1);
        Move("Crate", 20, 0, 0);
        Frames(1);
        // The pose at x = 20 comes back first, then the walk's older poses 3, 2 and 1, and the
        // last value repeats once the oldest pose is reached.
        Assert.Equal(new List<float> { 20, 20, 20, 3, 2, 1, 1 }, HeldR("Crate", 7));
    }

    [Fact]
    public void CrateKeepsOnlyItsRecordedTime()
    {
        // A 0.06 s history is filled well within the ten-frame walk, so its cap decides which pose
        // is eighth.
        Get<Rewind>("Crate").recordedTime = 0.06f;
        Walk("Crate", 10);

        // At most 0.06 / 0.02 + 1 = 4 poses: the press frame records x = 10 again, so 10, 10, 9, 8.
        Assert.Equal(8, HeldR("Crate", 8)[7]);
    }

    [Fact]
    public void RewindNowPlaysThePlayerBackUntilItsSamplesRunOut()
    {
        // Thirty frames at 0.1 a step leave Player One at x = 3.0, with y kept at 50.
        for (int frame = 1; frame <= 30; frame++)
        {
            Move("Player One", frame * 0.1f, 50, 0);
            Frames(1);
        }
        // RewindNow shows the rewind camera at once and places a RewindThang copy at the player's
        // position.
        Get<RewindV2>("Rewind V2").RewindNow();
        GameObject rewindCam = Find("Rewind Camera");
        Assert.True(rewindCam.activeSelf);
        Assert.Equal(Find("Player One").transform.position, Find("RewindThang(Clone)").transform.position);

        // Samples at x = 0.6, 1.2 ... 3.0; each segment between two of them takes six steps.
        Frames(1);
        Assert.Equal(3, Find("Player One").transform.position.x, 3);
        Frames(11);
        // x = 1.8 lies two samples back from 3.0.
        Assert.Equal(1.8f, Find("Player One").transform.position.x, 3);
        // After twelve more frames the rewind is still running, and the next frame ends it at the
        // oldest sample, x = 0.6, with the camera hidden.
        Frames(12);
        Assert.True(Get<RewindV2>("Rewind V2").isReversing);
        Frames(1);
        Assert.False(Get<RewindV2>("Rewind V2").isReversing);
        Assert.False(rewindCam.activeSelf);
        Assert.Equal(0.6f, Find("Player One").transform.position.x, 3);
    }

    [Fact]
    public void StopRewindEndsItEarly()
    {
        Frames(30);
        Get<RewindV2>("Rewind V2").RewindNow();
        Frames(1);
        // Stopping after a single frame of rewinding turns reversing off and hides the camera
        // without waiting for the samples to run out.
        Get<RewindV2>("Rewind V2").StopRewind();

        Assert.False(Get<RewindV2>("Rewind V2").isReversing);
        Assert.False(Find("Rewind Camera").activeSelf);
    }

    [Fact]
    public void TimeControllerReversesThePlayerNewestFirst()
    {
        Walk("Player One", 3);

        // The player retraces 3, 2, 1 and stays at 1, and the rotation comes back to the oldest
        // pose's 1 degree about Y.
        Assert.Equal(new List<float> { 3, 3, 3, 2, 1, 1 }, HeldR("Player One", 6));
        Assert.Equal(new Vector3(0, 1, 0), Find("Player One").transform.localEulerAngles);
        Frames(2);
        // Two frames after release exactly one position is held again.
        Assert.Single(Get<TimeController>("Time Controller").playerPositions);
    }
}
