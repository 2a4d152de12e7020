/*
 * Tests the player scripts by moving players, pressing keys or setting axes through Host, running
 * frames, and then checking positions, parents, active flags and component fields. Sounds are
 * checked through printed lines of the form "name plays clip". Hand finds a player's carry point
 * through the path CamHolder/Player Camera/PickUpStuffLocation. Arm reads the arm object held by
 * PlayerController.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : LevelTest
{
    static Transform Hand(string player)
    {
        return Find(player).transform.Find("CamHolder/Player Camera/PickUpStuffLocation");
    }

    static GameObject Arm(string player)
    {
        return Find(player).GetComponent<PlayerController>().pickedUpArm;
    }

    [Fact]
    public void ManaPoolInRangeRefillsManaOnce()
    {
        // Player Two at (8, 0, 0) is in range of the pool; without this move the next test shows
        // the click doing nothing.
        Move("Player Two", 8, 0, 0);
        Frames(1);
        Host.Click(Find("Mana Pool"));
        string printed = Frames(1);

        // Mana rises from the 50 it starts at to 100, the Mana Bar slider shows the same value,
        // the sound plays on exactly one line, and the used pool is gone.
        Assert.Equal(100, Get<CamSwitch>("Cam Switch").mana);
        Assert.Equal(100, Get<UnityEngine.UI.Slider>("Mana Bar").value);
        Assert.Single(printed.Split('\n'), l => l == "Mana Pool plays manaWell");
        Assert.Null(Find("Mana Pool"));
    }

    [Fact]
    public void ManaPoolOutOfRangeDoesNothingAndAFullRefillIsSilent()
    {
        Host.Click(Find("Mana Pool"));
        Frames(2);
        Assert.Equal(50, Get<CamSwitch>("Cam Switch").mana);
        Assert.NotNull(Find("Mana Pool"));

        // An infinite pool survives its use, and a second click at full mana prints no manaWell
        // sound.
        Get<ManaPoolScript>("Mana Pool").isInfinite = true;
        Move("Player Two", 8, 0, 0);
        Frames(1);
        Host.Click(Find("Mana Pool"));
        Frames(1);
        Host.Click(Find("Mana Pool"));
        Assert.DoesNotContain("manaWell", Frames(1));
        Assert.NotNull(Find("Mana Pool"));
    }

    [Fact]
    public void PastItemCarriesItsTwinAcrossTimelines()
    {
        // Player One at (0, 50, 5) is in reach of Past Item.
        Move("Player One", 0, 50, 5);
        Frames(1);
        Host.Click(Find("Past Item"));
        string printed = Frames(1);

        // Picking up the past item parents it to Player One's hand at the hand's exact position
        // and parents its twin to Player Two's hand. It also shows both arms and stops the item
        // floating.
        Assert.Same(Hand("Player One"), Find("Past Item").transform.parent);
        Assert.Equal(Hand("Player One").position, Find("Past Item").transform.position);
        Assert.Same(Hand("Player Two"), Find("Present Item").transform.parent);
        Assert.True(Arm("Player One").activeSelf && Arm("Player Two").activeSelf);
        Assert.False(Get<ObjectFloater>("Past Item").enabled);
        Assert.Contains("Past Item plays pickedUpSFX", printed);

        // Mouse1 drops both items and hides the arm, and Mouse2 then turns the floater back on.
        Host.Press(KeyCode.Mouse1);
        Frames(2);
        Assert.Null(Find("Past Item").transform.parent);
        Assert.Null(Find("Present Item").transform.parent);
        Assert.False(Arm("Player One").activeSelf);

        Host.Press(KeyCode.Mouse2);
        Frames(1);
        Assert.True(Get<ObjectFloater>("Past Item").enabled);
    }

    [Fact]
    public void PresentItemSpawnsADupeInPlayerOnesHand()
    {
        Move("Player Two", 0, 0, 5);
        Frames(1);
        Host.Click(Find("Present Item"));
        Frames(1);

        // The dupe is a spawned copy, so its name carries the "(Clone)" suffix that Instantiate
        // appends.
        Assert.Same(Hand("Player One"), Find("Item Dupe(Clone)").transform.parent);
        Assert.Same(Hand("Player Two"), Find("Present Item").transform.parent);
    }

    [Fact]
    public void ItemOutOfRangeIsNotPickedUp()
    {
        // Without a move the player is out of reach, so the item stays unparented and not picked
        // up.
        Host.Click(Find("Past Item"));
        Frames(1);

        Assert.False(Get<PickUpStuff>("Past Item").isPickedUp);
        Assert.Null(Find("Past Item").transform.parent);
    }

    [Fact]
    public void ConsoleUsedInItsTriggerUnlocksTheBarrier()
    {
        // At (-10, 0, 0) Player Two is inside the console's trigger, where E unlocks the barrier.
        // The unlock swaps the barrier's material and makes its collider a trigger.
        Move("Player Two", -10, 0, 0);
        Frames(1);
        Host.Press(KeyCode.E);
        Frames(3);

        Assert.Equal("BarrierUnlocked", Get<MeshRenderer>("Barrier").material.name);
        Assert.True(Get<BoxCollider>("Barrier").isTrigger);

        // Back at the origin the player has left the trigger, so isInRange falls back to false.
        Move("Player Two", 0, 0, 0);
        Frames(1);
        Assert.False(Get<PlayerController>("Player Two").isInRange);
    }

    [Fact]
    public void ConsoleOutsideItsTriggerChangesNothing()
    {
        Host.Press(KeyCode.E);
        Frames(3);

        Assert.Equal("BarrierLocked", Get<MeshRenderer>("Barrier").material.name);
        Assert.False(Get<BoxCollider>("Barrier").isTrigger);
    }

    [Fact]
    public void WalkerMovesFiveUnitsASecond()
    {
        // At 0.02 s a frame, 50 frames are one second, so the expected 35 is five units past where
        // the Walker must start.
        Host.SetAxis("HorizontalOne", 1);
        Frames(50);

        Assert.Equal(35, Find("Walker").transform.position.x, 3);
    }

    [Fact]
    public void TeleportPadMovesThePlayerPressingTOnIt()
    {
        // Pressed away from the pad, T leaves Player Two at the origin. From (0, 0, -10) the same
        // key sends the player to Pad Target.
        Host.Press(KeyCode.T);
        Frames(1);
        Assert.Equal(Vector3.zero, Find("Player Two").transform.position);

        Move("Player Two", 0, 0, -10);
        Frames(1);
        Host.Press(KeyCode.T);
        Frames(1);
        Assert.Equal(Find("Pad Target").transform.position, Find("Player Two").transform.position);
    }

    [Fact]
    public void PortalMovesOnlyPlayerOne()
    {
        // Both players are placed at the portal at (10, 50, 0), but only Player One is moved to
        // TeleportPt1.
        Move("Player Two", 10, 50, 0);
        Move("Player One", 10, 50, 0);
        Frames(1);

        Assert.Equal(Find("TeleportPt1").transform.position, Find("Player One").transform.position);
        Assert.Equal(new Vector3(10, 50, 0), Find("Player Two").transform.position);
    }

    [Fact]
    public void IntroCameraEndsAndPlayerOneMayWalk()
    {
        // While the intro camera runs, the axis moves nothing. After VcamSwitch, the same ten
        // frames move Player One to x = 1 and switch to the player camera.
        Host.SetAxis("Horizontal", 1);
        Frames(10);
        Assert.Equal(0, Find("Player One").transform.position.x);

        Get<VcamSeq>("Intro Camera").VcamSwitch();
        Frames(10);
        Assert.Equal(1, Find("Player One").transform.position.x, 3);
        Assert.True(Get<PlayerController>("Player One").canMove);
        Assert.True(GameObject.FindWithTag("PlayerOneCamera").activeSelf);
        Assert.False(Find("Intro Camera").activeSelf);
    }
}
