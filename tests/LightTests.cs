/*
 * Tests the light scripts in the built level by clicking, moving or turning named objects, running
 * frames and then checking what they print and the state they leave. The state checked is
 * LineRenderer points, the isLighted and isShone flags, and the rot value on Lighting. The order
 * in which mirror names appear in the printed text is used as the beam's path. Each test starts
 * from a fresh level because the LevelTest constructor builds it again.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LightTests : LevelTest
{
    [Fact]
    public void LightSwitchDrawsTheBeamAndLightsTheFinalMirror()
    {
        // The first click turns the light switch on and the second click, further down, turns it
        // off.
        Host.Click(Find("Light Source"));
        string printed = Frames(1);

        // Each mirror's name followed by a comma must be printed before the next mirror's name, in
        // beam order: Mirror One, Mirror Two, Final Mirror.
        Assert.True(printed.IndexOf("Mirror One,") < printed.IndexOf("Mirror Two,") && printed.IndexOf("Mirror Two,") < printed.IndexOf("Final Mirror,"));
        var line = Get<LineRenderer>("Light Source");
        Assert.Equal(4, line.positionCount);
        string[] path = { "Light Source", "Mirror One", "Mirror Two", "Final Mirror" };
        // The four line points must equal the world positions of the source and the three mirrors,
        // in that order, so the beam ends exactly on each object's position.
        Assert.Equal(path.Select(n => Find(n).transform.position), Enumerable.Range(0, 4).Select(line.GetPosition));
        Assert.True(Get<ShowcaseScene>("Final Mirror").isLighted);

        Host.Click(Find("Light Source"));
        Frames(1);
        Assert.False(line.enabled);
        Assert.False(Get<ShowcaseScene>("Final Mirror").isLighted);
    }

    [Fact]
    public void LightSwitchWhoseFirstCastMissesDrawsNothing()
    {
        // Turning the source 180 degrees about Y points its first cast where nothing is hit, so no
        // point at all is set on the line.
        Find("Light Source").transform.localEulerAngles = new Vector3(0, 180, 0);
        Host.Click(Find("Light Source"));
        Frames(1);

        Assert.Equal(0, Get<LineRenderer>("Light Source").positionCount);
        Assert.False(Get<ShowcaseScene>("Final Mirror").isLighted);
    }

    [Fact]
    public void LightSwitchBetweenFacingWallsStopsWhenItsPointsAreFull()
    {
        // Node Two at z = 5 and the Barrier at z = -10, both at y = 200, face each other, so the
        // beam keeps reflecting between them.
        Move("Node Two", 0, 200, 5);
        Move("Barrier", 0, 200, -10);
        Host.Click(Find("Light Source"));

        Assert.DoesNotContain("Exception", Frames(1));
        // The bouncing stops at 10 points, and the earlier check requires that no exception is
        // printed when the point list fills.
        Assert.Equal(10, Get<LineRenderer>("Light Source").positionCount);
    }

    [Fact]
    public void FourMirrorBeamLightsItsFinalMirror()
    {
        Frames(1);

        Assert.True(Get<FinalMirror>("Beam Final Mirror").isShone);
        Assert.NotNull(Find("LightLine(Clone)"));
    }

    [Fact]
    public void BeamThatMissesTheFinalMirrorUnlightsIt()
    {
        Frames(1);
        // At (20, 300, 40) the final mirror is off the beam. It is then put at (0, 300, 30), and
        // moving Beam Mirror 2 breaks the chain one mirror earlier.
        Move("Beam Final Mirror", 20, 300, 40);
        string printed = Frames(1);

        Assert.False(Get<FinalMirror>("Beam Final Mirror").isShone);
        Assert.DoesNotContain("Exception", printed);

        Move("Beam Final Mirror", 0, 300, 30);
        Frames(1);
        Move("Beam Mirror 2", -10, 350, 10);
        Frames(1);
        Assert.False(Get<FinalMirror>("Beam Final Mirror").isShone);
    }

    [Fact]
    public void LitNodeLightsTheTargetItHits()
    {
        Frames(1);

        Assert.True(Get<LightingBase>("Node Two").isShone);
    }

    [Fact]
    public void UnlitBlockedOrTurnedAwayNodeDarkensItsTarget()
    {
        Frames(1);
        // Setting isShone directly and running a frame checks that the node passes darkness on as
        // well as light.
        Get<LightingBase>("Node One").isShone = false;
        Frames(1);
        Assert.False(Get<LightingBase>("Node Two").isShone);

        Get<LightingBase>("Node One").isShone = true;
        Frames(1);
        // The barrier at (0, 400, 5) blocks the node, and turning Node One 180 degrees after that
        // points it away from its target.
        Move("Barrier", 0, 400, 5);
        Frames(1);
        Assert.False(Get<LightingBase>("Node Two").isShone);

        Find("Node One").transform.localEulerAngles = new Vector3(0, 180, 0);
        Frames(1);
        Assert.False(Get<LightingBase>("Node Two").isShone);
    }

    [Fact]
    public void PreviewsDrawTheBeamAndItsReflection()
    {
        string printed = Frames(1);

        Assert.Contains("Did Hit", printed);
        Assert.DoesNotContain("Exception", printed);
        // Printed points have two decimals followed by a colour name, and exactly one line may end
        // in the white point (100, 0, 0).
        Assert.Contains("(0.00, 0.00, 9.86) green", printed);
        Assert.Single(printed.Split('\n'), l => l.EndsWith("(100.00, 0.00, 0.00) white"));
        Assert.Equal(90, Get<Lighting>("Preview Source").rot, 3);

        Find("Preview Source").transform.localEulerAngles = new Vector3(0, 90, 0);
        Move("Preview Mirror", 10, 500, 0);
        Frames(1);
        Assert.Equal(0, Get<Lighting>("Preview Source").rot, 3);
    }

    [Fact]
    public void PreviewsReflectOnlyOffMirrorsAndDrawMisses()
    {
        // With the mirror's tag cleared, nothing is printed in white, so no reflection is drawn
        // off an untagged object.
        Find("Preview Mirror").tag = "Untagged";
        Assert.DoesNotContain("white", Frames(1));

        Find("Preview Source").transform.localEulerAngles = new Vector3(0, 180, 0);
        string printed = Frames(1);
        Assert.Contains("Did not Hit", printed);
        // Turned away, the source prints two white lines ending at z = -1000 and a red one ending
        // at z = -100.
        Assert.Equal(2, printed.Split('\n').Count(l => l.EndsWith(" -1000.00) white")));
        Assert.Contains(" -100.00) red", printed);
    }
}
