/*
 * Builds the whole test scene from code. Build first empties the host, then makes two players, one
 * at height 50 and one at ground level, and gives player one a hidden rewind camera. It then calls
 * one builder for each feature, and each builder places its objects and links them through public
 * fields. The helpers Make, Child, Box and Player do all placement. Objects registered with
 * Host.AddResource are taken out of the scene, so they can be reached only by name through
 * Resources.Load.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects that the game's scene would hold, wired as the inspector would. The past (Player
/// One) lies above a height of 40; each light rig has a height of its own so no beam crosses another.
/// </summary>
public static class Level
{
    public static void Build()
    {
        // Clearing first resets the scene, timers, input, assets and clock, so a rebuild never
        // sees objects or key presses left from an earlier run.
        Host.Clear();
        // Only player one's camera gets the PlayerOneCamera tag; player two's camera stays
        // Untagged.
        GameObject playerOne = Player("Player One", 50, "PlayerOneCamera");
        GameObject playerTwo = Player("Player Two", 0, "Untagged");
        // Child offsets from the parent's world position, so the rewind camera sits at (0, 51.6,
        // 0), at the same eye height as the player camera.
        GameObject rewindCam = Child("Rewind Camera", playerOne, 1.6f, 0);
        // It stays inactive until FPC.RewindCamActivated turns it on.
        rewindCam.SetActive(false);
        playerOne.AddComponent<FPC>().rewindCam = rewindCam;

        Items();
        Puzzle();
        Mana(playerTwo);
        Travel(playerTwo);
        Rewinds(playerOne);
        Lights();

        // The settings, contrast and intro objects sit at heights -50, -60 and 60, away from every
        // feature rig.
        GameObject settings = Make("Settings Menu", 0, -50, 0);
        settings.AddComponent<SettingsMenu>().RESDropdown = settings.AddComponent<TMP_Dropdown>();
        Make("Contrast", 0, -60, 0).AddComponent<Test>();
        GameObject intro = Make("Intro Camera", 0, 60, -10);
        // VCam1 takes the intro camera's own position, at (0, 60, -10).
        intro.AddComponent<VcamSeq>().VCam1 = Child("VCam1", intro, 0, 0);
        GameObject walker = Make("Walker", 30, 0, -30);
        walker.AddComponent<CharacterController>();
        walker.AddComponent<SimpleMove>();
    }

    /// <summary>
    /// Only yaw is set. On a root object the local angles are also its world angles; for example, a
    /// yaw of 135 turns the object's forward axis between +X and -Z.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, float yaw = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        made.transform.localEulerAngles = new Vector3(0, yaw, 0);
        return made;
    }

    /// <summary>
    /// The box keeps its default centre. Trigger messages need at least one trigger in a touching
    /// pair, so the default of false gives a solid wall.
    /// </summary>
    static void Box(GameObject owner, float x, float y, float z, bool isTrigger = false)
    {
        BoxCollider box = owner.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = isTrigger;
    }

    /// <summary>
    /// The world position is set before parenting, and assigning transform.parent keeps that world
    /// position. The offset is therefore along world Y and Z, not turned by the parent's yaw.
    /// </summary>
    static GameObject Child(string name, GameObject parent, float up, float ahead)
    {
        var child = new GameObject(name);
        child.transform.position = parent.transform.position + new Vector3(0, up, ahead);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Eye height is 1.6 above the root. For player two this puts the camera at (0, 1.6, 0), the
    /// pickup point at (0, 1.6, 1) and the arm at (0, 1.3, 0.5).
    /// </summary>
    static GameObject Player(string name, float y, string cameraTag)
    {
        GameObject player = Make(name, 0, y, 0);
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        PlayerController controller = player.AddComponent<PlayerController>();
        GameObject camera = Child("Player Camera", Child("CamHolder", player, 1.6f, 0), 0, 0);
        camera.tag = cameraTag;
        Child("PickUpStuffLocation", camera, 0, 1);
        controller.pickedUpArm = Child("Arm", camera, -0.3f, 0.5f);
        // The arm stays hidden until something activates it; PlayerController hides it again when
        // the right mouse button drops a held item.
        controller.pickedUpArm.SetActive(false);
        return player;
    }

    /// <summary>A past item and its present twin; picking up the present one spawns the dupe.</summary>
    static void Items()
    {
        // The template is registered under the same name that the present item receives as
        // gameObjectToFind. AddResource takes it out of the scene, so it gets no frame messages of
        // its own.
        var dupe = new GameObject("Item Dupe");
        dupe.AddComponent<DupeBehaviour>();
        Host.AddResource("Item Dupe", dupe);
        var sounds = new GameObject("Audio Manager").AddComponent<AudioManager>();
        sounds.manaWell = new AudioClip { name = "manaWell" };
        sounds.pickedUpSFX = new AudioClip { name = "pickedUpSFX" };

        // The past item floats at height 50 with player one and gets an empty name to find. The
        // present item, at ground level, names the dupe template.
        PickUpStuff past = Item("Past Item", 50, "");
        past.gameObject.AddComponent<ObjectFloater>();
        PickUpStuff present = Item("Present Item", 0, "Item Dupe");
        // The two items point at each other, so each side can reach its twin.
        past.otherItem = present.gameObject;
        present.otherItem = past.gameObject;
    }

    static PickUpStuff Item(string name, float y, string dupeName)
    {
        // Every item spawns 8 units ahead of the origin, where both players start.
        GameObject item = Make(name, 0, y, 8);
        item.AddComponent<Outline>();
        item.AddComponent<AudioSource>();
        PickUpStuff pickUp = item.AddComponent<PickUpStuff>();
        pickUp.gameObjectToFind = dupeName;
        return pickUp;
    }

    /// <summary>ConsoleOne unlocks the Barrier.</summary>
    static void Puzzle()
    {
        // Both materials are registered by name, for loading with Resources.Load.
        Host.AddResource("BarrierLocked", new Material { name = "BarrierLocked" });
        Host.AddResource("BarrierUnlocked", new Material { name = "BarrierUnlocked" });
        GameObject console = Make("ConsoleOne", -10, 0, 0);
        // The console needs a trigger box so that a player walking in raises trigger messages.
        Box(console, 2, 2, 2, true);
        console.AddComponent<Outline>();
        PuzzlePart(console).isConsole = true;
        // The barrier stands 6 units ahead of the console, as a solid 4 by 3 by 0.5 wall.
        GameObject barrier = Make("Barrier", -10, 0, 6);
        Box(barrier, 4, 3, 0.5f);
        PuzzlePart(barrier).isResult = true;
    }

    /// <summary>
    /// Both puzzle parts get an empty mesh and a renderer, and both start locked; isConsole or
    /// isResult then sets each one's role.
    /// </summary>
    static PuzzleTestOne PuzzlePart(GameObject part)
    {
        part.AddComponent<MeshFilter>().mesh = new Mesh();
        part.AddComponent<MeshRenderer>();
        PuzzleTestOne puzzle = part.AddComponent<PuzzleTestOne>();
        puzzle.isLocked = true;
        return puzzle;
    }

    static void Mana(GameObject playerTwo)
    {
        GameObject pool = Make("Mana Pool", 10, 0, 0);
        pool.AddComponent<Outline>();
        pool.AddComponent<AudioSource>();
        // The mana pool acts on player two, the present player.
        pool.AddComponent<ManaPoolScript>().player = playerTwo;
        new GameObject("Cam Switch").AddComponent<CamSwitch>().mana = 50;
        var bar = new GameObject("Mana Bar");
        // The slider starts at 50, the same value as CamSwitch.mana, and ManaUI.ManaRefill copies
        // that value back into it.
        bar.AddComponent<ManaUI>().manaBar = bar.AddComponent<Slider>();
        bar.GetComponent<Slider>().value = 50;
    }

    static void Travel(GameObject playerTwo)
    {
        GameObject pad = Make("Teleport Pad", 0, 0, -10);
        Box(pad, 2, 1, 2, true);
        // The pad moves player two from (0, 0, -10) to the target at (20, 0, -20).
        Teleport teleport = pad.AddComponent<Teleport>();
        teleport.Player = playerTwo;
        teleport.teleportTarget = Make("Pad Target", 20, 0, -20).transform;
        // TeleportPt1 has no components; it sits at the past's height of 50, 20 units behind the
        // origin.
        Make("TeleportPt1", 0, 50, -20);
        GameObject portal = Make("Portal", 10, 50, 0);
        Box(portal, 2, 2, 2, true);
        portal.AddComponent<Teleportation>();
    }

    static void Rewinds(GameObject playerOne)
    {
        // RewindThang is registered only as an asset and never stays in the scene.
        Host.AddResource("RewindThang", new GameObject("RewindThang"));
        Make("Crate", -20, 0, -20).AddComponent<Rewind>();
        new GameObject("Time Controller").AddComponent<TimeController>().player = playerOne;
        var rewinder = new GameObject("Rewind V2");
        rewinder.AddComponent<CDR>();
        RewindV2 rewind = rewinder.AddComponent<RewindV2>();
        // spawnPt is player one's own transform, so it moves with that player instead of keeping
        // the starting spot.
        rewind.player = playerOne;
        rewind.spawnPt = playerOne.transform;
    }

    static GameObject Mirror(string name, float x, float y, float z, float yaw, string tag, int layer = 0)
    {
        // Each mirror is a 2 by 2 by 0.2 box turned by its yaw; its layer defaults to 0, the
        // Default layer.
        GameObject mirror = Make(name, x, y, z, yaw);
        mirror.tag = tag;
        mirror.layer = layer;
        Box(mirror, 2, 2, 0.2f);
        return mirror;
    }

    static void Lights()
    {
        // The light switch: a beam along +Z, turned to +X, to +Z, then out along +X.
        GameObject source = Make("Light Source", 0, 200, 0);
        source.AddComponent<LineRenderer>();
        source.AddComponent<Outline>();
        source.AddComponent<RayCastDordariaLmao>();
        // The mirrors are 10 units apart. The beam from (0, 200, 0) reaches Mirror One at z 10,
        // goes 10 along +X to Mirror Two at (10, 200, 10), then 10 along +Z to the final mirror at
        // (10, 200, 20).
        Mirror("Mirror One", 0, 200, 10, 135, "Mirror");
        Mirror("Mirror Two", 10, 200, 10, -45, "Mirror");
        Mirror("Final Mirror", 10, 200, 20, 135, "FinalMirror").AddComponent<ShowcaseScene>();

        // The four-mirror beam, one layer a stage (8 to 12): along +Z, turned to -X, +Z, +X, then +Z.
        Host.AddResource("LightLine", new GameObject("LightLine"));
        Lightzzzray beam = Make("Beam Source", 0, 300, 0).AddComponent<Lightzzzray>();
        // Each mask has exactly one bit set, so 1 << 8 is 256 and selects only layer 8. A raycast
        // with one stage's mask therefore sees only that stage's mirror.
        beam.firstMirror = 1 << 8;
        beam.secondMirror = 1 << 9;
        beam.thirdMirror = 1 << 10;
        beam.fourthMirror = 1 << 11;
        beam.finalMirror = 1 << 12;
        // The trace runs (0, 300, 0) to mirror 1 at z 10, then -X to (-10, 300, 10), then +Z to
        // (-10, 300, 20), then +X to (0, 300, 20), and ends along +Z at the untagged final mirror
        // at (0, 300, 30).
        Mirror("Beam Mirror 1", 0, 300, 10, 45, "Mirror", 8);
        Mirror("Beam Mirror 2", -10, 300, 10, 45, "Mirror", 9);
        Mirror("Beam Mirror 3", -10, 300, 20, 135, "Mirror", 10);
        Mirror("Beam Mirror 4", 0, 300, 20, 135, "Mirror", 11);
        Mirror("Beam Final Mirror", 0, 300, 30, 0, "Untagged", 12).AddComponent<FinalMirror>();

        // The lighting chain: the first node is lit and aims at the second.
        LightingBase first = Make("Node One", 0, 400, 0).AddComponent<LightingBase>();
        first.haveTarget = true;
        // The target name must match Node Two's object name exactly.
        first.targetName = "Node Two";
        first.isShone = true;
        // Mask 1 selects only layer 0. Node Two keeps the default layer 0 and has a 1 by 1 by 1
        // box, so a cast along +Z from Node One can reach it.
        first.layerMask = 1;
        GameObject second = Make("Node Two", 0, 400, 10);
        Box(second, 1, 1, 1);
        // The second node's LightingBase keeps its defaults, so it starts unlit and has no target.
        second.AddComponent<LightingBase>();

        // The beam previews, facing a mirror that turns the beam to +X.
        GameObject preview = Make("Preview Source", 0, 500, 0);
        // Every preview component uses mask 1, which is layer 0, the layer the Preview Mirror
        // takes by default.
        preview.AddComponent<Lighting>().layerMask = 1;
        preview.AddComponent<LitRayPlease>().firstMirror = 1;
        preview.AddComponent<FkOffLightRay>().layermask = 1;
        LightingTwo two = preview.AddComponent<LightingTwo>();
        two.layerMaskArray = new LayerMask[] { 1 };
        Mirror("Preview Mirror", 0, 500, 10, 135, "Mirror");
    }
}
