/*
 * Each test starts a level with Game.Start and drives it with input lines given to Game.Do, such
 * as walk, wait, call, stick, key and click. It then asserts on scene objects found by name, their
 * components, PlayerPrefs and LevelState. Game.Start comes before any Game.Do in each test, and
 * several tests call it again mid-way, so later checks read the newly started level.
 */
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Utiltiy;
using Xunit;

/// <summary>One test for each job of the game, played through the example's scene.</summary>
public class Jobs
{
    [Fact]
    public void StartLevelPlacesThePlayerAndShowsTheTextsAndTheFirstHighlight()
    {
        // Level 2 is expected to put the player at LevelScene.Area(2), with the start pop-up up
        // and the tray highlight still hidden.
        Game.Start(2);
        Assert.Equal(LevelScene.Area(2), Game.Get("Player").transform.position);
        Assert.True(Game.Shown("StartPopUp"));
        Assert.Equal("pick the tray and deliver to the Customer ", Game.Of<Text>("StartText").text);
        Assert.False(Game.Shown("pickdrop.part_tray"));
        // Two seconds on, the hint text and Level2 are expected, and the tray highlight that was
        // hidden just before now shows.
        Game.Do("wait 2");
        Assert.Equal("pick tray from kitchen", Game.Of<Text>("Hint").text);
        Assert.True(Game.Shown("Level2"));
        Assert.True(Game.Shown("pickdrop.part_tray"));
    }

    [Fact]
    public void SampleInputServesTheCustomerAndClearsLevelOne()
    {
        Game.Start(1);
        // Every line of the sample not starting with # is played in order as one Game.Do input; #
        // lines are skipped.
        foreach (string line in File.ReadAllLines(Game.Sample()))
            if (!line.StartsWith("#")) Game.Do(line);
        Assert.True(Game.Shown("CustomerMenu1"));
        Assert.False(Game.Of<Canvas>("TutorialCanvas").enabled);
        Assert.True(Game.Shown("SuccessWindow"));
        // SavedQuest is one past the level just cleared, the same +1 that SavedQuestNeverGoesDown
        // shows with 5 giving 6.
        Assert.Equal(2, PlayerPrefs.GetInt("SavedQuest"));
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
    }

    [Fact]
    public void FailZoneShowsTheFailWindowAndOrbitsTheCamera()
    {
        Game.Start(2);
        Game.Do("walk FailZone");
        Assert.True(Game.Shown("FailWindow"));
        // Exactly 1, because Game.Start reset the fail counter before this level began.
        Assert.Equal(1, LevelState.getfailCounter());
        Assert.False(Game.Shown("HUD"));
        Assert.False(Game.Of<VehicleCamera>("PlayerCamera").enabled);
        // The position is taken after the fail, so the check below sees only movement during the
        // following second, while VehicleCamera is off.
        Vector3 before = Game.Get("PlayerCamera").transform.position;
        Game.Do("wait 1");
        Assert.NotEqual(before, Game.Get("PlayerCamera").transform.position);
    }

    [Fact]
    public void TriggerZonesTellTheLevelAndTurnThemselvesOff()
    {
        Game.Start(1);
        // JoystickHint sets the tutorial text and then hides itself; Checkpoint below is expected
        // to hide the same way.
        Game.Do("walk JoystickHint");
        Assert.Equal("Place this dot on menu on shelf", Game.Of<Text>("TutorialText").text);
        Assert.False(Game.Shown("JoystickHint"));
        Game.Do("walk Checkpoint");
        Assert.False(Game.Shown("Checkpoint"));
        // Level 2 is started in the same test, and the EventZone checks read its instruction text
        // and pop-up.
        Game.Start(2);
        Game.Do("walk EventZone");
        Assert.Equal("Run Away or Pricipal will catch you and will punish you!", Game.Of<Text>("InsText").text);
        Assert.True(Game.Shown("InstructionsPopUp"));
    }

    [Fact]
    public void PickUpSpotPutsTheItemInTheHandAndTellsTheLevel()
    {
        Game.Start(2);
        Game.Do("walk PickUpSpot");
        Assert.True(Game.Shown("PickUpButton"));
        // PickUpItem is called on Player, and the checks follow a half-second wait.
        Game.Do("call Player PickUpItem", "wait 0.5");
        Assert.False(Game.Shown("PickUpButton"));
        Assert.False(Game.Shown("Pan"));
        // activeSelf reads only the object's own flag, so the held pan counts as active even if a
        // parent is inactive.
        Assert.True(Game.Get("PlayerMovement.m_Pan").activeSelf);
        Assert.Equal("Run Away or Pricipal will catch you and will punish you!", Game.Of<Text>("InsText").text);
        // Each spot is walked to and followed by PickUpItem and a half-second wait, first
        // PlaceSpot, then FireExSpot.
        Game.Do("walk PlaceSpot", "call Player PickUpItem", "wait 0.5", "walk FireExSpot", "call Player PickUpItem", "wait 0.5");
        Assert.True(Game.Shown("FireEx"));
        // Three seconds after MakeItem, the noodles object in the hand is expected active.
        Game.Do("call Player MakeItem", "wait 3");
        Assert.True(Game.Get("PlayerMovement.m_Noddles").activeSelf);
    }

    [Fact]
    public void LevelThreeButtonCallsTheFriendsAndShowsTheCutScene()
    {
        Game.Start(3);
        // Push at ButtonSpot sets the instruction text and hides Pivot3 at once.
        Game.Do("walk ButtonSpot", "call Player Push");
        Assert.Equal("Wait for your friends to come!", Game.Of<Text>("InsText").text);
        Assert.False(Game.Shown("Pivot3"));
        // At 1.6 seconds the cutscene camera is on and the player camera hidden; three seconds
        // further on, the player camera is back.
        Game.Do("wait 1.6");
        Assert.True(Game.Of<Camera>("CutsceneCamera3").enabled);
        Assert.False(Game.Shown("PlayerCamera"));
        Vector3 start = Game.Get("Friend3").transform.position;
        Game.Do("wait 3");
        Assert.True(Game.Shown("PlayerCamera"));
        Assert.True(Game.Of<Animator>("Friend3").GetBool("walk"));
        // The friend's distance to the player must now be below the distance from its start spot.
        // The player is not moved meanwhile, so the friend has closed in.
        Assert.True(Vector3.Distance(start, Game.Get("Player").transform.position) > Vector3.Distance(Game.Get("Friend3").transform.position, Game.Get("Player").transform.position));
        // Level 4 then expects TriggerSpot to show Friend4 with its PrincipalMotor enabled.
        Game.Start(4);
        Game.Do("walk TriggerSpot");
        Assert.True(Game.Shown("Friend4") && Game.Of<PrincipalMotor>("Friend4").enabled);
    }

    [Fact]
    public void DoorOpensShowsTheRoomAndClosesAfterTwoSeconds()
    {
        Game.Start(2);
        // Walking to Outside sets openDoor, hides Inside, shows Room and sets the instruction
        // text.
        Game.Do("walk DoorP/Outside");
        Assert.True(Game.Of<Animator>("DoorP").GetBool("openDoor"));
        Assert.False(Game.Shown("DoorP/Inside"));
        Assert.True(Game.Shown("Room"));
        Assert.Equal("Principal is coming for you. Run away and stay away from his catch radius!", Game.Of<Text>("InsText").text);
        // Leaving for Garden and waiting two seconds expects openDoor false again, with Inside
        // shown.
        Game.Do("walk Garden", "wait 2");
        Assert.False(Game.Of<Animator>("DoorP").GetBool("openDoor"));
        Assert.True(Game.Shown("DoorP/Inside"));
    }

    [Fact]
    public void EnterLawnSwitchesAreasAndFadesFromBlack()
    {
        Game.Start(2);
        // EnterLawn swaps Kitchen for Lawn and puts the player exactly on the EnterLawn point's
        // position.
        Game.Do("walk EnterLawn");
        Assert.False(Game.Shown("Kitchen"));
        Assert.True(Game.Shown("Lawn"));
        Assert.Equal(Game.Get("EnterLawn point").transform.position, Game.Get("Player").transform.position);
        Assert.True(Game.Shown("BlackScreen"));
        // Color.black has alpha 1, so the screen starts fully opaque.
        Assert.Equal(Color.black, Game.Of<Image>("BlackScreen").color);
        Game.Do("wait 3");
        Assert.False(Game.Shown("BlackScreen"));
        // Precision 2 rounds both values to two decimals, so any alpha under 0.005 passes.
        Assert.Equal(0f, Game.Of<Image>("BlackScreen").color.a, 2);
        Game.Do("walk EnterHouse", "wait 0.5");
        // Half a second after EnterHouse the black screen is expected fully opaque again.
        Assert.Equal(Color.black, Game.Of<Image>("BlackScreen").color);
    }

    [Fact]
    public void JoystickMovesAndRunsAndSprints()
    {
        Game.Start(2);
        // A full forward stick, 0 1, held one second, is expected to leave z between 5 and 5.2 and
        // Vertical at exactly 1.
        Game.Do("stick 0 1", "wait 1");
        Assert.InRange(Game.Get("Player").transform.position.z, 5f, 5.2f);
        Assert.Equal(1f, Game.Of<Animator>("Player").GetFloat("Vertical"));
        Game.Do("key A");
        Assert.True(Game.Shown("FastRunButton"));
        Assert.Equal(15f, Game.Of<EasyJoystick>("joystick").speed.y);
        // onpress is called straight on the component, not through a call line. Half a second
        // later the speed is 60, four times the normal 15, with motion blur and trail on.
        Game.Of<JoystickEvent>("Player").onpress();
        Game.Do("wait 0.5");
        Assert.Equal(60f, Game.Of<EasyJoystick>("joystick").speed.y);
        Assert.True(Game.Of<MotionBlur>("PlayerCamera").enabled);
        Assert.True(Game.Shown("fastrun.trail"));
        // onrelease and a stick line with no values bring the speed back to 15, hide the trail and
        // leave Vertical at 0.
        Game.Do("call Player onrelease", "stick");
        Assert.Equal(15f, Game.Of<EasyJoystick>("joystick").speed.y);
        Assert.False(Game.Shown("fastrun.trail"));
        Assert.Equal(0f, Game.Of<Animator>("Player").GetFloat("Vertical"));
    }

    [Fact]
    public void PrincipalWalksToThePlayerAndStopsToPointWithinFive()
    {
        Game.Start(2);
        // After StartDelay and 3.1 seconds the principal walks, its NavMeshAgent heading for the
        // player's exact position.
        Game.Do("call Principal StartDelay", "wait 3.1");
        Assert.True(Game.Of<Animator>("Principal").GetBool("walk"));
        Assert.Equal(Game.Get("Player").transform.position, Game.Of<NavMeshAgent>("Principal").destination);
        // Walking the player to Principal, then 0.1 seconds, stops the walk and puts animator
        // layer 0 in the point state.
        Game.Do("walk Principal", "wait 0.1");
        Assert.False(Game.Of<Animator>("Principal").GetBool("walk"));
        Assert.True(Game.Of<Animator>("Principal").GetCurrentAnimatorStateInfo(0).IsName("point"));
        // After this walk line naming Friend, Friend no longer walks and its FriendController is
        // off.
        Game.Do("walk StoppingPoint Friend");
        Assert.False(Game.Of<Animator>("Friend").GetBool("walk"));
        Assert.False(Game.Of<FriendController>("Friend").enabled);
    }

    [Fact]
    public void CamSwitchPointAndMovieMakerMoveTheCameraToTheNextView()
    {
        Game.Start(2);
        // CamSwitchPoint hides itself and the camera lands exactly on View2; SwitchCam on
        // MovieMaker then moves it on to View3.
        Game.Do("walk CamSwitchPoint");
        Assert.False(Game.Shown("CamSwitchPoint"));
        Assert.Equal(Game.Get("View2").transform.position, Game.Get("PlayerCamera").transform.position);
        Game.Do("call MovieMaker SwitchCam");
        Assert.Equal(Game.Get("View3").transform.position, Game.Get("PlayerCamera").transform.position);
    }

    [Fact]
    public void SecondCharacterIsPlayedWithItsButtonsAndWeapon()
    {
        // Character index 1 plays Character2 in place of Player, with its buttons shown and itself
        // as the camera's target.
        Game.Start(2, 1);
        Assert.True(Game.Shown("Character2"));
        Assert.False(Game.Shown("Player"));
        Assert.True(Game.Shown("ButtonsForSC"));
        Assert.Equal("InAppSinglePlayerController.SecondChoice", Game.Of<Renderer>("PlayerModel").material.name);
        Assert.Equal(Game.Get("Character2").transform, Game.Of<VehicleCamera>("PlayerCamera").target);
        Game.Do("call WeaponManager SwitchWeapon", "wait 1");
        Assert.True(Game.Get("InAppWeaponManager.SCWeapon").activeSelf);
    }

    [Fact]
    public void SavedQuestNeverGoesDown()
    {
        Game.Start(2);
        CLProgress progress = Game.Of<CLProgress>("GameManager");
        // Each update stores the level plus one under the key, while SavedQuest keeps the largest
        // value so far. 5 gives 6; then 2 stores 3 but SavedQuest stays max(6, 3) = 6; then 7
        // gives 8 and SavedQuest becomes 8.
        progress.updateLevel("Level", 5);
        Assert.Equal(6, PlayerPrefs.GetInt("SavedQuest"));
        progress.updateLevel("Level", 2);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.Equal(6, PlayerPrefs.GetInt("SavedQuest"));
        Assert.Equal(8, progress.getUpdatedLevel("Level", 7));
        Assert.Equal(8, PlayerPrefs.GetInt("SavedQuest"));
    }

    [Fact]
    public void WatchedVideoSkipsToTheNextLevelAndUnwatchedRestarts()
    {
        Game.Start(4);
        // ifVideoWatched at level 4 moves on to level 5, with the player at LevelScene.Area(5) and
        // level 5's start text.
        Game.Do("call GameManager ifVideoWatched");
        Assert.Equal(5, LevelState.CurrentLevel);
        Assert.Equal(LevelScene.Area(5), Game.Get("Player").transform.position);
        Assert.Equal("pick menu from shelf in kitchen and give to the Customer", Game.Of<Text>("StartText").text);
        // After a fail, ifVideoNotWatched keeps level 5 and the fail window is expected closed.
        Game.Do("walk FailZone", "call GameManager ifVideoNotWatched");
        Assert.Equal(5, LevelState.CurrentLevel);
        Assert.False(Game.Shown("FailWindow"));
    }

    [Fact]
    public void MainMenuButtonLoadsTheStartMenu()
    {
        Game.Start(2);
        // GUI.Button tests the click after undoing GUI.matrix's scale and uses it up; the click at
        // x 100 is expected to miss the menu button.
        Game.Do("click 100 100");
        Assert.Equal(LevelScene.Name, SceneManager.GetActiveScene().name);
        // A click at (1000, 100) followed by 0.02 seconds is expected to have loaded StartMenu.
        Game.Do("click 1000 100", "wait 0.02");
        Assert.Equal("StartMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SceneEffectsRun()
    {
        Game.Start(10);
        // Level 10 shows Red first and Blue after two seconds.
        Assert.True(Game.Shown("Red"));
        Game.Do("wait 2");
        Assert.False(Game.Shown("Red"));
        Assert.True(Game.Shown("Blue"));
        Game.Do("call Laser startlaser");
        Assert.False(Game.Shown("Crate"));
        Assert.True(Game.Of<LineRenderer>("Laser").enabled);
        Game.Do("call Enemy Play Death_1");
        Assert.False(Game.Shown("EnemyBounds"));
        // The quotes keep "ovan door", a name with a space, as one name on the call line.
        Game.Do("call Pet Eating", "call \"ovan door\" press");
        Assert.True(Game.Of<Animator>("Pet").GetCurrentAnimatorStateInfo(0).IsName("eating"));
        Assert.True(Game.Of<Animator>("Oven").GetCurrentAnimatorStateInfo(0).IsName("open"));
        // Walking Passenger to PlayerCar hides it, shows EndPosition and sets LevelState.pointer
        // to that position.
        Game.Do("walk Passenger PlayerCar");
        Assert.False(Game.Shown("Passenger"));
        Assert.True(Game.Shown("EndPosition"));
        Assert.Equal(Game.Get("EndPosition").transform.position, LevelState.pointer);
        Game.Do("wait 2.1");
        Assert.False(Game.Shown("BlackPanel"));
        Game.Start(1);
        Game.Do("wait 1");
        // Pivot1's yaw is expected to follow Mathf.Sin(Time.time) * 60, matched to one decimal
        // place.
        Assert.Equal(Mathf.Sin(Time.time) * 60, Game.Get("Pivot1").transform.eulerAngles.y, 1);
        Assert.True(Vector3.Distance(Game.Get("menu").transform.position, Game.Get("Arrow").transform.position) < 0.01f);
    }
}
