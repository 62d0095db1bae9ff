/*
 * Builds the game's scene in code so the scripts find the objects, components and references they
 * look up. Register hands Engine two builders: Build for the level and a bare canvas for the start
 * menu. Build first makes the managers, then the canvas UI, the player and its cameras, and the
 * character and weapon objects. It then calls BuildLevels for each level's content, lays out the
 * shared spots, and ends with FillPlaceholders. The UI objects and buttons made early are passed
 * on to the later components. FillPlaceholders runs last because it only fills public fields that
 * are still null.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Utiltiy;

/// <summary>
/// The host's part of the game's scene: builds in code the objects and components the scripts look up, wired
/// the way their lookups expect (the fields a scene fills, children by index and by name, tags and layers), as
/// the scene file would. Level k's area is around (100 k, 0, 0); the shared spots, doors, characters and
/// effects stand along z = -100 and further. Fields that only need something to exist get blank placeholders.
/// </summary>
public static class LevelScene
{
    /// <summary>
    /// Key under which Build is registered; Play.Start loads the scene by this same name.
    /// </summary>
    public const string Name = "Level";
    /// <summary>
    /// Origin of every shared spot in Build; they sit at offsets from it, such as s + (100, 0, 0) =
    /// (100, 0, -100) for the guard's route.
    /// </summary>
    static readonly Vector3 Shared = new Vector3(0, 0, -100);

    public static void Register()
    {
        // The start menu scene holds only a Canvas and no LevelManager, so while it is loaded
        // Play.Watched reports just the scene name and the saved progress.
        Engine.AddScene(Name, Build);
        Engine.AddScene("StartMenu", () => new GameObject("StartMenu").AddComponent<Canvas>());
    }

    /// <summary>
    /// Levels sit 100 units apart along x, so level 3 is at (300, 0, 0); BuildLevels keeps each
    /// level's objects within a few tens of units of this point.
    /// </summary>
    public static Vector3 Area(int level) { return new Vector3(100 * level, 0, 0); }

    /// <summary>
    /// The parent is set before the position, and the position is a world position, so a child
    /// lands on the given point whatever its parent's place. Activation is set last; inactive
    /// objects still exist and are found by FindObjectsOfType(true).
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, Vector3 position = default(Vector3), bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        g.transform.position = position;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// One size gives a cube with edges of that length; trigger boxes are zones to walk into, and
    /// the others are solid so rays and physics hit them.
    /// </summary>
    static BoxCollider Box(GameObject g, float size, bool trigger)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(size, size, size);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// The label is placed at the origin; only its Text component matters to the scripts.
    /// </summary>
    static Text Label(string name, GameObject parent, bool active = true) { return Make(name, parent, default(Vector3), active).AddComponent<Text>(); }

    /// <summary>An object the centre ray can pick; child 0 is where the player stands to take it.</summary>
    static GameObject Item(string name, GameObject parent, Vector3 at)
    {
        // The solid 0.6 box lets the centre ray hit the item.
        GameObject item = Make(name, parent, at);
        Box(item, 0.6f, false);
        // The spot is 1 below and 1.5 nearer than the item: an item at (0, 1, 4) puts its spot at
        // (0, 0, 2.5).
        Make(name + " spot", item, at + new Vector3(0, -1, -1.5f));
        return item;
    }

    /// <summary>A trigger zone the player walks into; child 0 marks the spot it names.</summary>
    static GameObject Zone(string name, GameObject parent, Vector3 at, float size = 2)
    {
        GameObject zone = Make(name, parent, at);
        // The centre is lifted by 1 so a size-2 box spans y 0 to 2 and holds a standing character,
        // not just its feet.
        Box(zone, size, true).center = new Vector3(0, 1, 0);
        // The marked point is one unit forward of the zone; EnterLawn's points are moved later in
        // Build.
        Make(name + " point", zone, at + new Vector3(0, 0, 1));
        return zone;
    }

    static GameObject Walker(string name, GameObject parent, Vector3 at, string tag = "Untagged")
    {
        // The tag defaults to Untagged; callers pass one only when scripts search for it.
        GameObject g = Make(name, parent, at);
        g.tag = tag;
        g.AddComponent<Animator>();
        g.AddComponent<NavMeshAgent>();
        g.AddComponent<Rigidbody>();
        // The capsule centre is raised by 1, matching the player's own capsule.
        g.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        return g;
    }

    static AnimationClip[] Clips(string stage, int count)
    {
        AnimationClip[] clips = new AnimationClip[count];
        // Each clip is named by stage and index, so Clips("FC", 3) gives FC0, FC1 and FC2.
        for (int i = 0; i < count; i++) clips[i] = new AnimationClip { name = stage + i };
        return clips;
    }

    static void Build()
    {
        // Start runs in the order the objects are made: LevelManager.Start finds pickdrop before
        // GameManagerMaster.Start calls the level's set-up, which uses it.
        GameObject levelObject = Make("LevelManager");
        // The LevelManager gets its own AudioSource, and the GameManager object carries another
        // one.
        LevelManager lm = levelObject.AddComponent<LevelManager>();
        levelObject.AddComponent<AudioSource>();
        GameObject gmObject = Make("GameManager");
        pickdrop pd = gmObject.AddComponent<pickdrop>();
        gmObject.AddComponent<CLProgress>();
        gmObject.AddComponent<watchvideo>();
        GameManagerMaster gm = gmObject.AddComponent<GameManagerMaster>();
        gmObject.AddComponent<AudioSource>();
        // Each manager holds the other: GameManagerMaster gets the LevelManager component, while
        // LevelManager gets the GameManager object, from which Play reads pickdrop and
        // GameManagerMaster.
        gm.m_LevelManager = lm;
        lm.m_GameManager = gmObject;

        // HUD, pop-ups and windows
        GameObject canvas = Make("Canvas");
        // Every window and pop-up below is a child of this one canvas.
        canvas.AddComponent<Canvas>();
        // The pop-ups and windows start off. Their labels are themselves active, so they show once
        // the parent is switched on; Play reports them by activeInHierarchy.
        gm.m_StartPopUp = Make("StartPopUp", canvas, default(Vector3), false);
        lm.m_StartText = Label("StartText", gm.m_StartPopUp);
        gm.m_InstructionsPopUp = Make("InstructionsPopUp", canvas, default(Vector3), false);
        lm.m_InsText = Label("InsText", gm.m_InstructionsPopUp);
        gm.m_SuccessWindow = Make("SuccessWindow", canvas, default(Vector3), false);
        gm.m_FailWindow = Make("FailWindow", canvas, default(Vector3), false);
        lm.tutorialPanel = Make("TutorialPanel", canvas, default(Vector3), false);
        // The tutorial canvas is a nested Canvas that starts on, unlike the tutorial panel beside
        // it.
        GameObject tutorial = Make("TutorialCanvas", canvas);
        lm.TutorialCanvas = tutorial.AddComponent<Canvas>();
        lm.Tutorialtext = Label("TutorialText", tutorial);
        lm.m_TimeText = Label("TimeText", canvas);
        pd.uper_text = Label("Hint", canvas);
        lm.handicon = Make("HandIcon", canvas).AddComponent<Image>();
        lm.Image5 = Make("Image5", canvas).AddComponent<Image>();
        // One HUD object serves three holders: hudbutton, raycaster.hud and LevelManager's
        // secondary HUD. Play reads the hand button through raycaster.hud.
        GameObject hud = Make("HUD", canvas);
        hudbutton hb = hud.AddComponent<hudbutton>();
        hb.dot = Make("Dot", hud);
        hb.handbtn = Make("HandButton", hud, default(Vector3), false);
        lm.m_SecondaryHud = hud;
        // The catch bar with its fill image, and the four bully push buttons, are made here but
        // only wired in BuildLevels, to level 2's principal and level 9's runner.
        GameObject catchBar = Make("CatchBar", canvas, default(Vector3), false);
        Image radiusFill = Make("RadiusFill", catchBar).AddComponent<Image>();
        Button pickUpButton = Make("PickUpButton", canvas, default(Vector3), false).AddComponent<Button>();
        Button pushButton = Make("PushButton", canvas, default(Vector3), false).AddComponent<Button>();
        Button[] bullyPush = new Button[4];
        for (int i = 0; i < 4; i++) bullyPush[i] = Make("BullyPush" + i, canvas, default(Vector3), false).AddComponent<Button>();
        GameObject blackScreen = Make("BlackScreen", canvas, default(Vector3), false);
        GameObject blackPanel = Make("BlackPanel", canvas, default(Vector3), false);
        GameObject passengerCanvas = Make("PassengerCanvas", canvas, default(Vector3), false);

        // the player, its eye (the centre ray's camera), its hand and its follow camera's view points
        Vector3 start = Area(1);
        // The player starts at level 1's area. Each level's own player position is set in
        // BuildLevels.
        GameObject player = Make("Player", null, start);
        player.tag = "Player";
        // Layer 8 is given only to the player in this scene.
        player.layer = 8;
        Animator anim = player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        // made after the player, so the stick's Update sets the animator's Vertical after PlayerControllerV2 clears it
        GameObject stickObject = Make("joystick", canvas);
        EasyJoystick stick = stickObject.AddComponent<EasyJoystick>();
        lm.m_Joystick = stickObject;
        // Chest and Head are children at 1.3 and 1.7 above the feet, for scripts that look them up
        // by name.
        Make("Chest", player, start + new Vector3(0, 1.3f, 0));
        Make("Head", player, start + new Vector3(0, 1.7f, 0));
        // The Eye camera is the centre ray's camera; Play's look command turns this transform.
        Camera eye = Make("Eye", player, start + new Vector3(0, 1.6f, 0)).AddComponent<Camera>();
        pd.handpos = Make("HandPos", player, start + new Vector3(0.3f, 1.1f, 0.4f));
        pd.anim = anim;
        // The three views are children of the player so they move with it: view 1 behind (0, 3,
        // -6), view 2 to the side, view 3 high above. The follow camera starts at view 1's offset.
        Transform[] views = new Transform[3];
        Vector3[] viewOffsets = { new Vector3(0, 3, -6), new Vector3(6, 3, 0), new Vector3(0, 8, -2) };
        for (int i = 0; i < 3; i++) views[i] = Make("View" + (i + 1), player, start + viewOffsets[i]).transform;
        // The extinguisher and its Spray child start off, at the hand's position, and are given to
        // PlayerMovement.
        GameObject fireEx = Make("FireEx", player, start + new Vector3(0.3f, 1.1f, 0.4f), false);
        Make("Spray", fireEx, fireEx.transform.position, false);

        GameObject camObject = Make("PlayerCamera", null, start + viewOffsets[0]);
        // The MainCamera tag makes this the camera that Camera.main returns.
        camObject.tag = "MainCamera";
        Camera cam = camObject.AddComponent<Camera>();
        VehicleCamera follow = camObject.AddComponent<VehicleCamera>();
        follow.target = player.transform;
        follow.cameraSwitchView = views;
        RotateAroundObject orbit = camObject.AddComponent<RotateAroundObject>();
        // The orbit is switched off; only its axis and step are set, ready for when a script turns
        // it on.
        orbit.enabled = false;
        orbit.axis = Vector3.up;
        orbit.angle = 0.5f;
        camObject.AddComponent<TPSCameraC>();
        // Motion blur is added but off.
        camObject.AddComponent<MotionBlur>().enabled = false;
        lm.m_PlayerCamera = camObject;
        lm.m_groundPlayer = player;

        raycaster ray = player.AddComponent<raycaster>();
        ray.gm = gm;
        ray.lm = lm;
        ray.anim = anim;
        ray.camera = eye;
        // Here name is raycaster's own Text field, not the object's name; Play reads its text and
        // colour for the name label.
        ray.name = Label("NameLabel", canvas);
        ray.hud = hud;
        PlayerMovement pm = player.AddComponent<PlayerMovement>();
        pm.levelManager = lm;
        // The three action buttons are off until PlayerMovement shows them.
        pm.m_PickUpButton = pickUpButton.gameObject;
        pm.m_PushButton = pushButton.gameObject;
        pm.m_MakeItemButton = Make("MakeItemButton", canvas, default(Vector3), false);
        pm.m_FireEx = fireEx;
        JoystickEvent joystickEvent = player.AddComponent<JoystickEvent>();
        joystickEvent.lm = lm;
        joystickEvent.stick = stick;
        joystickEvent.cam = cam;
        player.AddComponent<PlayerControllerV2>();
        basicik ik = player.AddComponent<basicik>();
        ik.anim = anim;
        ik.target = Make("LookTarget", player, start + new Vector3(0, 1.3f, 5)).transform;
        // The combo array has five empty slots. FillPlaceholders fills only GameObject, AudioClip
        // and Material fields, so these slots stay null.
        player.AddComponent<AttackTriggerC>().attackCombo = new AnimationClip[5];

        // the character menu's choice, the weapons and the sprint
        inAppPurchaseController choice = Make("CharacterChoice").AddComponent<inAppPurchaseController>();
        // The player counts as the first character; the second and third stand 2 units to each
        // side and start off.
        choice.FirstChoice = player;
        choice.SecondChoice = Make("Character2", null, start + new Vector3(2, 0, 0), false);
        choice.ThirdChoice = Make("Character3", null, start + new Vector3(-2, 0, 0), false);
        choice.PlayerCam = camObject;
        // Each character has its own button group, and all three groups start off.
        choice.buttonsForFC = Make("ButtonsForFC", canvas, default(Vector3), false);
        choice.buttonsForSC = Make("ButtonsForSC", canvas, default(Vector3), false);
        choice.buttonsForTC = Make("ButtonsForTC", canvas, default(Vector3), false);
        choice.m_Joystick = stick;
        GameObject model = Make("PlayerModel", null, start + new Vector3(0, 0, -3));
        model.AddComponent<Renderer>();
        model.AddComponent<InAppSinglePlayerController>();
        InAppWeaponManager weapons = Make("WeaponManager").AddComponent<InAppWeaponManager>();
        weapons.Player = player;
        // The clip counts per set are FC 3, SC 2, TC 3, FRC 4 and UnArmed 3, all empty clips named
        // by index.
        weapons.FCAnim = Clips("FC", 3);
        weapons.SCAnim = Clips("SC", 2);
        weapons.TCAnim = Clips("TC", 3);
        weapons.FRCAnim = Clips("FRC", 4);
        weapons.UnArmedAnim = Clips("UnArmed", 3);
        // The sprint script sits on its own object and reaches the joystick and camera through
        // these fields.
        fastrun run = Make("FastRun").AddComponent<fastrun>();
        run.stick = stickObject;
        run.camra = camObject;
        run.fastrn_btn = Make("FastRunButton", canvas, default(Vector3), false);

        // BuildLevels needs the PlayerMovement and UI made above, and it runs before the shared
        // spots and placeholders so its fields count as set.
        BuildLevels(lm, pm, catchBar, radiusFill, bullyPush);

        // the shared spots: actions, level-end zones, doors, kitchen and lawn, cameras, characters, effects
        Vector3 s = Shared;
        // Each action spot is a Zone, so its child 0 is the point it names; the spots sit 5 to 10
        // units apart along x.
        pickItem pickUp = Zone("PickUpSpot", levelObject, s).AddComponent<pickItem>();
        // The chained assignment sets both flags: this spot picks up an item and needs the player
        // in position.
        pickUp.pickupItem = pickUp.requirePosition = true;
        pickUp.item = Make("Pan", levelObject, s + new Vector3(0, 1, 2));
        // The glow is a child of the pan, at the same position, so it moves and hides with the
        // pan.
        Make("Pan glow", pickUp.item, pickUp.item.transform.position);
        pickItem place = Zone("PlaceSpot", levelObject, s + new Vector3(10, 0, 0)).AddComponent<pickItem>();
        place.placeItem = true;
        pickItem fire = Zone("FireSpot", levelObject, s + new Vector3(20, 0, 0)).AddComponent<pickItem>();
        fire.throwParticles = true;
        pickItem extinguisher = Zone("FireExSpot", levelObject, s + new Vector3(25, 0, 0)).AddComponent<pickItem>();
        extinguisher.pickupItem = extinguisher.requirePosition = true;
        extinguisher.item = Make("fireex", levelObject, s + new Vector3(25, 1, 2));
        pickItem button = Zone("ButtonSpot", levelObject, s + new Vector3(30, 0, 0)).AddComponent<pickItem>();
        button.PlayAnimation = true;
        pickItem levelTrigger = Zone("TriggerSpot", levelObject, s + new Vector3(40, 0, 0)).AddComponent<pickItem>();
        levelTrigger.Trigger = true;
        // Pick-up spots (PickUpSpot and FireExSpot) get animation 2, the others 1. Every spot
        // shares the same pick-up and push button, each wrapped in a one-element array.
        foreach (pickItem spot in new[] { pickUp, place, fire, extinguisher, button, levelTrigger })
        {
            spot.m_Animation = spot.pickupItem ? 2 : 1;
            spot.pickup = new[] { pickUpButton };
            spot.push = new[] { pushButton };
        }

        // The three end zones differ only in call type, and only EventZone detects by layer; they
        // sit 10 apart at z = -80.
        TriggerLevelEnd finish = Zone("FinishZone", levelObject, s + new Vector3(0, 0, 20)).AddComponent<TriggerLevelEnd>();
        finish.callType = TriggerLevelEnd.CallType.LEVEL_SUCCESS;
        TriggerLevelEnd levelEvent = Zone("EventZone", levelObject, s + new Vector3(10, 0, 20)).AddComponent<TriggerLevelEnd>();
        levelEvent.callType = TriggerLevelEnd.CallType.LEVEL_MANAGER;
        levelEvent.detectionBase = TriggerLevelEnd.DetectionBase.LAYER;
        TriggerLevelEnd failZone = Zone("FailZone", levelObject, s + new Vector3(20, 0, 20)).AddComponent<TriggerLevelEnd>();
        failZone.callType = TriggerLevelEnd.CallType.LEVEL_FAIL;

        // a door with Inside and Outside triggers, and a level-1 inner door with its room checks
        GameObject room = Make("Room", null, s + new Vector3(0, 0, 45), false);
        // The Inside zone sits 2 ahead of the door (z 42 offset) and Outside 3 behind it (z 37).
        // Both point at Room, which starts off.
        GameObject door = Make("DoorP", null, s + new Vector3(0, 0, 40));
        door.AddComponent<Animator>();
        Box(door, 1, false);
        DoorOpenInside inside = Zone("Inside", door, s + new Vector3(0, 0, 42)).AddComponent<DoorOpenInside>();
        DoorOpenOutside outside = Zone("Outside", door, s + new Vector3(0, 0, 37)).AddComponent<DoorOpenOutside>();
        inside.RoomItems = outside.RoomItems = room;
        // One chained line sets all four flags to true.
        inside.hasRoomItems = outside.hasRoomItems = inside.DoorTrigger = outside.DoorTrigger = true;
        GameObject innerDoor = Make("InnerDoor", null, s + new Vector3(20, 0, 40));
        innerDoor.AddComponent<Animator>();
        Box(innerDoor, 1, false);
        InnerDoorOpenInside innerInside = Zone("InnerInside", innerDoor, s + new Vector3(20, 0, 42)).AddComponent<InnerDoorOpenInside>();
        // This zone is also named Outside, like the main door's; Play.Find("InnerDoor/Outside")
        // reaches it by path.
        InnerDoorOpenOutside innerOutside = Zone("Outside", innerDoor, s + new Vector3(20, 0, 37)).AddComponent<InnerDoorOpenOutside>();
        GameObject backRoom = Make("BackRoom", null, s + new Vector3(20, 0, 46), false);
        // The double check is doubly idle: its component is disabled and it sits under BackRoom,
        // which starts off.
        GameObject doubleCheckZone = Zone("DoubleCheck", backRoom, s + new Vector3(20, 0, 48));
        DoubleCheck doubleCheck = doubleCheckZone.AddComponent<DoubleCheck>();
        doubleCheck.enabled = false;
        doubleCheck.RoomItems = backRoom;
        // Both inner-door zones share the same hall, back room and check objects. The inner check
        // starts off; the outer DoorCheck starts on.
        innerInside.previousRoomItems = innerOutside.previousRoomItems = Make("Hall", null, s + new Vector3(20, 0, 34));
        innerInside.nextRoomItems = innerOutside.nextRoomItems = backRoom;
        innerInside.dCheck = innerOutside.dCheck = Make("DoorCheck", null, s + new Vector3(20, 0, 36));
        innerInside.innerDCheck = innerOutside.innerDCheck = Make("InnerDoorCheck", null, s + new Vector3(20, 0, 44), false);
        Zone("OuterCheck", null, s + new Vector3(40, 0, 40)).AddComponent<OutterDoubleCheck>().RoomItems = Make("Garden", null, s + new Vector3(40, 0, 45));
        // The garage zone is larger (size 3) and carries the door's Animator and DoorController on
        // the same object.
        GameObject garage = Zone("GarageDoor", null, s + new Vector3(60, 0, 40), 3);
        garage.AddComponent<Animator>();
        DoorController garageDoor = garage.AddComponent<DoorController>();
        garageDoor.OpenButton = Make("OpenButton", canvas, default(Vector3), false);
        garageDoor.Player = player;

        GameObject kitchen = Make("Kitchen", null, s + new Vector3(80, 0, 30));
        GameObject lawn = Make("Lawn", null, s + new Vector3(80, 0, 60), false);
        GameObject oven = Make("Oven", kitchen, s + new Vector3(84, 0, 30));
        // The oven door is a pickable Item. Its microdoor drives the Animator on the parent oven,
        // not one on the door.
        GameObject ovenDoor = Item("ovan door", oven, s + new Vector3(84, 1, 30));
        ovenDoor.AddComponent<microdoor>().anim = oven.AddComponent<Animator>();
        // One black full-screen image is shared by both lawn passages.
        Image black = blackScreen.AddComponent<Image>();
        black.color = Color.black;
        // One component type serves both directions: EnterLawn leads out and EnterHouse leads
        // back, and both switch between the same kitchen and lawn.
        foreach (EnterLawn way in new[] { Zone("EnterLawn", null, s + new Vector3(80, 0, 40)).AddComponent<EnterLawn>(), Zone("EnterHouse", null, s + new Vector3(80, 0, 65)).AddComponent<EnterLawn>() })
        {
            way.blackScreen = black;
            way.kitchen = kitchen;
            way.lawn = lawn;
        }
        // GameObject.Find sees only active objects, and these zones are active. Each point moves
        // from one unit past its zone to the far side: EnterLawn's from z 41 offset to 55, and
        // EnterHouse's from 66 to 50.
        GameObject.Find("EnterLawn point").transform.position = s + new Vector3(80, 0, 55);
        GameObject.Find("EnterHouse point").transform.position = s + new Vector3(80, 0, 50);

        // The camera switch acts on the player's follow camera and reacts to the Player tag.
        CamSwitchPoint camSwitch = Zone("CamSwitchPoint", null, s + new Vector3(0, 0, 60)).AddComponent<CamSwitchPoint>();
        camSwitch.m_VehilceCam = follow;
        camSwitch.m_Tag = "Player";
        Zone("Checkpoint", null, s + new Vector3(10, 0, 60)).AddComponent<SelfDeactived>();
        TakePassenger passenger = Zone("Passenger", null, s + new Vector3(20, 0, 60)).AddComponent<TakePassenger>();
        passenger.helpingMale = Make("HelpingMale", null, s + new Vector3(22, 0, 60));
        // The end position and the male start off; the helping male starts on.
        passenger.endPosition = Make("EndPosition", null, s + new Vector3(20, 0, 90), false);
        passenger.startCanvas = passengerCanvas;
        passenger.startText = Label("PassengerText", passengerCanvas);
        passenger.BlackPanel = blackPanel;
        passenger.blackScreen = blackPanel.AddComponent<Image>();
        passenger.male = Make("Male", null, s + new Vector3(20, 0, 61), false);
        GameObject car = Make("PlayerCar", null, s + new Vector3(20, 0, 80));
        // The car is found by its PlayerCar tag and has a solid 2-unit box.
        car.tag = "PlayerCar";
        car.AddComponent<Rigidbody>();
        Box(car, 2, false);

        GameObject route = Make("Route", null, s + new Vector3(100, 0, 0));
        // The four corners make a 10 by 10 square, so WP0 to WP3 sit at (100, 0, -100), (110, 0,
        // -100), (110, 0, -90) and (100, 0, -90).
        Vector3[] corners = { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10), new Vector3(0, 0, 10) };
        for (int i = 0; i < corners.Length; i++)
        {
            GameObject point = Make("WP" + i, route, route.transform.position + corners[i]);
            point.tag = "WayPoint";
            Box(point, 1, true);
        }
        // The guard starts on WP0 at the route's origin. Its chasing script gets the route's
        // parent transform, whose children are the WayPoint-tagged points.
        GameObject guard = Walker("Guard", null, route.transform.position);
        guard.AddComponent<Animation>();
        guard.AddComponent<AIsetC>();
        chasing chaser = guard.AddComponent<chasing>();
        chaser.waypoint = route.transform;
        chaser.mainmodal = guard;
        chaser.modee = chasing.mode.waypoint;
        chaser.script = chasing.other_script.RPG;
        Make("Dogs").AddComponent<dogsactive>().germanshepherds = Make("GermanShepherds", null, s + new Vector3(100, 0, 30));

        GameObject enemy = Make("Enemy", levelObject, s + new Vector3(120, 0, 40));
        enemy.tag = "Enemy";
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Rigidbody>();
        Box(enemy, 1, false);
        // The bounds object starts at the enemy's own position.
        enemy.AddComponent<EnemyCoveredArea>().bounds = Make("EnemyBounds", null, enemy.transform.position);
        GameObject laser = Make("Laser", null, s + new Vector3(140, 1, 40));
        lasersystem beam = laser.AddComponent<lasersystem>();
        beam.line = laser.GetComponent<LineRenderer>();
        // The beam starts from a child at the laser's own position, and it knows the player
        // through groundedPlayer.
        beam.startingpoint = Make("LaserStart", laser, laser.transform.position);
        beam.groundedPlayer = player;
        Box(Make("Crate", null, s + new Vector3(140, 1, 45)), 1, false);
        GameObject swing = Make("Swing", null, s + new Vector3(160, 0, 40));
        swing.AddComponent<HingeJoint>();
        swing.AddComponent<spingAround>();
        // The Animator and PetController end up on the same Pet object, reached through
        // .gameObject.
        Make("Pet", null, s + new Vector3(170, 0, 40)).AddComponent<Animator>().gameObject.AddComponent<PetController>();
        Make("Arrow").AddComponent<NewBehaviourScript>().camera = cam;
        GameObject stairs = Make("Stairs", null, s + new Vector3(180, 0, 40));
        stairs.AddComponent<StairClimbing>();
        // Both stair components sit on one object.
        stairs.AddComponent<StairsClimbing>();
        FriendController friend = Make("Friend", null, s + new Vector3(180, 0, 0)).AddComponent<Animator>().gameObject.AddComponent<FriendController>();
        friend.m_StoppingPoint = Make("StoppingPoint", null, s + new Vector3(180, 0, 10));

        MovieMaker movie = Make("MovieMaker").AddComponent<MovieMaker>();
        movie.Cam = camObject;
        movie.Human = player;
        // Transformed and Bike start off; the driving camera stays active but its Camera is
        // disabled.
        movie.Transformed = Make("Transformed", null, s + new Vector3(200, 0, 0), false);
        GameObject bike = Make("Bike", null, s + new Vector3(210, 0, 0), false);
        movie.Vehicle = Make("Vehicle", bike, bike.transform.position);
        movie.DrivingCam = Make("DrivingCamera", null, bike.transform.position + new Vector3(0, 3, -6));
        movie.DrivingCam.AddComponent<Camera>().enabled = false;
        VehicleCamera drivingFollow = movie.DrivingCam.AddComponent<VehicleCamera>();
        drivingFollow.target = movie.Vehicle.transform;
        // The driving camera's three views start empty and are filled by the assignments below.
        drivingFollow.cameraSwitchView = new Transform[3];
        movie.pos1 = views[0];
        movie.pos2 = views[1];
        movie.pos3 = views[2];
        Transform[] more = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            // Views 0 to 2 go under Transformed as View21 to View23, and 3 to 5 under the bike as
            // View31 to View33; each reuses the player's offsets by i % 3. For example, i = 4
            // gives owner bike, name View32 and offset (6, 3, 0).
            GameObject owner = i < 3 ? movie.Transformed : bike;
            more[i] = Make("View" + (i < 3 ? "2" : "3") + (i % 3 + 1), owner, owner.transform.position + viewOffsets[i % 3]).transform;
        }
        movie.pos21 = more[0]; movie.pos22 = more[1]; movie.pos23 = more[2];
        // The bike views serve both MovieMaker's third set and the driving camera's switch views.
        movie.pos31 = drivingFollow.cameraSwitchView[0] = more[3];
        movie.pos32 = drivingFollow.cameraSwitchView[1] = more[4];
        movie.pos33 = drivingFollow.cameraSwitchView[2] = more[5];
        Make("GuiGameController").AddComponent<GuiGameController>();
        Make("GuiLayer").AddComponent<GuiLayer>();

        // This must come last: any field wired above is no longer null and keeps its value.
        FillPlaceholders();
    }

    /// <summary>Each level's objects, its player position and its customer items, off until the level starts.</summary>
    static void BuildLevels(LevelManager lm, PlayerMovement pm, GameObject catchBar, Image radiusFill, Button[] bullyPush)
    {
        // IgnoreCase lets the built names match the fields whatever their case. If no field
        // matches, GetField returns null and SetValue throws.
        const BindingFlags field = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
        // The array has 11 slots so that level k sits at index k; slot 0 stays null.
        GameObject[] specifics = new GameObject[11];
        for (int k = 1; k <= 10; k++)
        {
            Vector3 a = Area(k);
            // For level 4 this sets m_l4PlayerPosition to Level4Position at (400, 0, 0).
            typeof(LevelManager).GetField("m_l" + k + "PlayerPosition", field).SetValue(lm, Make("Level" + k + "Position", null, a));
            // Each level's root is a child of the LevelManager and starts off, so everything under
            // it stays hidden until a script turns it on.
            GameObject spec = specifics[k] = Make("Level" + k, lm.gameObject, a, false);
            typeof(LevelManager).GetField("m_l" + k + "Specifics", field).SetValue(lm, spec);
            // The scripts reach these by child index: child 0 starts off, while child 1 is on and
            // holds a spot 8 units ahead.
            Make("Level" + k + "Child0", spec, a, false);
            GameObject second = Make("Level" + k + "Child1", spec, a);
            Make("Level" + k + "Spot", second, a + new Vector3(0, 0, 8));
            // Level 3 gets food items. Levels 1, 5, 7 and 9 get a menu with a customer, and levels
            // 2, 4, 6, 8 and 10 get a tray pair.
            if (k == 3)
            {
                Item("Tortilla", spec, a + new Vector3(-3, 1, 4));
                Item("Dropable", spec, a + new Vector3(0, 1, 6));
                Item("Cherries", spec, a + new Vector3(3, 1, 4));
            }
            else if (k == 1 || k == 5 || k == 7 || k == 9)
            {
                Item("menu", spec, a + new Vector3(-3, 1, 4));
                GameObject drop = Item("menu drop point", spec, a + new Vector3(3, 1, 4));
                GameObject customer = Make("Customer" + k, spec, a + new Vector3(3, 0, 6));
                customer.AddComponent<Animator>();
                customer.AddComponent<civilian>().menu = Make("CustomerMenu" + k, customer, a + new Vector3(3, 1, 5.5f));
                // Dropping the menu at this point is read by this level's customer, whose own menu
                // child sits just in front of it.
                drop.AddComponent<menudrop>().menureader = customer;
            }
            else
            {
                Item("pick this tray", spec, a + new Vector3(-3, 1, 4));
                Item("place tray here", spec, a + new Vector3(3, 1, 4));
            }
            // Only levels 1, 3 and 4 get a pivot, 3 above and 10 ahead of the area.
            if (k == 1 || k == 3 || k == 4) Make("Pivot" + k, spec, a + new Vector3(0, 3, 10)).AddComponent<RotatePivot>().right = true;
            if (k == 3 || k == 6)
            {
                GameObject cutscene = Make("CutsceneCamera" + k, spec, a + new Vector3(0, 5, -10));
                // Levels 3 and 6 get a cutscene camera, with its Camera disabled.
                cutscene.AddComponent<Camera>().enabled = false;
            }
            if (k == 3 || k == 4)
            {
                GameObject mate = Walker("Friend" + k, spec, a + new Vector3(10, 0, 20));
                // The friends on levels 3 and 4 have their agent and motor disabled.
                mate.GetComponent<NavMeshAgent>().enabled = false;
                mate.AddComponent<PrincipalMotor>().enabled = false;
            }
        }

        // The joystick hint zone lies 5 behind level 1's start, under level 1's root.
        joystickcheck hint = Zone("JoystickHint", specifics[1], Area(1) + new Vector3(0, 0, -5)).AddComponent<joystickcheck>();
        hint.lm = lm;

        GameObject principal = Walker("Principal", specifics[2], Area(2) + new Vector3(0, 0, 30));
        principal.AddComponent<PrincipalMotor>();
        GameObject radius = Make("CatchRadius", principal, principal.transform.position);
        // The 10-unit trigger is a child of the principal, so it follows him; CatchRadius fills
        // the bar built in Build.
        Box(radius, 10, true);
        CatchRadius catching = radius.AddComponent<CatchRadius>();
        catching.radiusFill = radiusFill;
        catching.CatchBar = catchBar;

        // level 9's bullies: child 0 of their parent is the push prompt
        Vector3 b = Area(9) + new Vector3(0, 0, 10);
        GameObject bullies = Make("Bullies", specifics[9], b);
        Make("BullyPrompt", bullies, b);
        pm.m_Bully3 = Make("Bully3", bullies, b);
        pm.m_Bully3.AddComponent<Animator>();
        // Bully3 stands still with a solid box. Bully4 is a Walker with its agent off and a larger
        // 3-unit trigger.
        Box(pm.m_Bully3, 1, false);
        pm.m_Bully4 = Walker("Bully4", bullies, b + new Vector3(3, 0, 0));
        pm.m_Bully4.GetComponent<NavMeshAgent>().enabled = false;
        Box(pm.m_Bully4, 3, true);
        bully2 runner = pm.m_Bully4.AddComponent<bully2>();
        // The runner heads for a hideout 20 across and 30 ahead, and holds all four push buttons.
        runner.Target = Make("Hideout", specifics[9], b + new Vector3(20, 0, 30));
        runner.Push2 = bullyPush;

        Vector3 c = Area(10) + new Vector3(0, 0, 60);
        GameObject police = Walker("PoliceCar", specifics[10], c);
        // Speed and acceleration both become 30 by the chained assignment.
        police.GetComponent<NavMeshAgent>().speed = police.GetComponent<NavMeshAgent>().acceleration = 30;
        VehicleAIMotor motor = police.AddComponent<VehicleAIMotor>();
        // The police radius starts off.
        motor.Radius = Make("PoliceRadius", police, c, false);
        motor.hasSiran = true;
        PoliceLight siren = Make("Siren", police, c + new Vector3(0, 2, 0)).AddComponent<PoliceLight>();
        // The red and blue lights start off.
        siren.red = Make("Red", siren.gameObject, c, false);
        siren.blue = Make("Blue", siren.gameObject, c, false);
        for (int i = 0; i < 2; i++)
        {
            // Wheel 0 sits at x -1 and wheel 1 at x +1, each spinning about its right axis at
            // speed 10.
            RotateAroundSelf wheel = Make("Wheel" + i, police, c + new Vector3(i * 2 - 1, 0.4f, 0)).AddComponent<RotateAroundSelf>();
            wheel.dir = Vector3.right;
            wheel.speed = 10;
        }
    }

    /// <summary>
    /// Blank placeholders, in one loop, for the fields that only need something to exist: art, held copies,
    /// highlights, sounds and skins. Named after their field; off, but for the particles that mark a spot.
    /// Prefabs wait, on, under an inactive root, so their copies come out on.
    /// </summary>
    static void FillPlaceholders()
    {
        // Ordinary placeholders go under an active root, and prefabs under an inactive one.
        GameObject art = Make("Placeholders");
        GameObject prefabs = Make("Prefabs", null, default(Vector3), false);
        // Passing true includes inactive objects, so scripts under the level roots that start off
        // are filled too. Only public instance fields are checked.
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true))
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // a hidden field is the script's own state; PrincipalMotor and VehicleAIMotor find a missing player by tag
                if (f.GetValue(script) != null || f.IsDefined(typeof(HideInInspector)) || f.Name == "player") continue;
                // A placeholder is named Type.Field after the script and the field it fills.
                string name = script.GetType().Name + "." + f.Name;
                if (f.FieldType == typeof(GameObject))
                {
                    // Only prefab fields and fields named particles get an active placeholder;
                    // every other one is made off.
                    bool prefab = f.Name.StartsWith("prf_") || f.Name.StartsWith("pref_");
                    f.SetValue(script, Make(name, prefab ? prefabs : art, default(Vector3), prefab || f.Name == "particles"));
                }
                else if (f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Material))
                {
                    // Assets get the same Type.Field name. Fields of any other type, such as
                    // arrays, components or numbers, are left as they are.
                    UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
                    asset.name = name;
                    f.SetValue(script, asset);
                }
            }
    }
}
