/*
 * Xunit facts that start a level with Game.Start, drive it through Game.Do steps such as walk,
 * look, call and wait, and then assert what the scene shows: visible objects, texts, positions,
 * time scale and level state. Timing rules are pinned by waiting just short of and just past a
 * threshold, for example 5.9 and then 0.2 more seconds around a six-second start. Hint and
 * NextPick read the two texts that many tests check after an action. Some tests call Game.Start a
 * second time to check another branch.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Utiltiy;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class Rules
{
    /// <summary>
    /// Returns the current text of the Hint Text; tests compare it with exact strings, trailing
    /// space included.
    /// </summary>
    static string Hint() { return Game.Of<Text>("Hint").text; }
    /// <summary>
    /// nextpick on the Player's raycaster is what the tests read after each pick, press or drop to
    /// see the next expected target.
    /// </summary>
    static string NextPick() { return Game.Of<raycaster>("Player").nextpick; }

    [Fact]
    public void LevelOneShowsTheTutorialFirstAndPausesForItsStartOnceItWasPlayed()
    {
        // At this first start the tutorial panel is shown and the start pop-up is not.
        Game.Start(1);
        Assert.True(Game.Shown("TutorialPanel"));
        Assert.False(Game.Shown("StartPopUp"));
        // With Tutorial set to 1 the restart takes the other branch: time scale is 0 and no pop-up
        // at first, then after 0.02 seconds time runs and the start pop-up is shown.
        PlayerPrefs.SetInt("Tutorial", 1);
        Game.Do("call GameManager Restart");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Game.Shown("StartPopUp"));
        Game.Do("wait 0.02");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Game.Shown("StartPopUp"));
        Assert.False(Game.Shown("TutorialPanel"));
        // After this branch nextpick reads menu.
        Assert.Equal("menu", NextPick());
    }

    [Fact]
    public void LevelThreeStartsSixSecondsInAndServesTheScatteredItems()
    {
        Game.Start(3);
        // Level three opens in the cutscene with the player placed in area 1.
        Assert.True(Game.Shown("LevelManager.Cutsceneplayer"));
        Assert.Equal(LevelScene.Area(1), Game.Get("Player").transform.position);
        // 5.9 seconds is just before the six-second mark and 0.2 more is just after it, so both
        // the pop-up and the move to area 3 are checked on each side.
        Game.Do("wait 5.9");
        Assert.False(Game.Shown("StartPopUp"));
        Game.Do("wait 0.2");
        Assert.Equal(LevelScene.Area(3), Game.Get("Player").transform.position);
        Assert.True(Game.Shown("StartPopUp"));
        Assert.Equal("pick up the scattered items,putback to tray and take the tray to kitchen", Game.Of<Text>("StartText").text);
        Assert.True(Game.Shown("pickdrop.table_dropparticle"));
        // Each name is looked at, pressed with handpress and given two seconds; the list
        // alternates items with Dropable, so it makes two pick-and-drop pairs.
        foreach (string item in new[] { "Tortilla", "Dropable", "Cherries", "Dropable" })
            Game.Do("look " + item, "call Player handpress", "wait 2");
        // After the last drop the hint reads good job, the cherries show on the tray, and five
        // more seconds clear the level.
        Assert.Equal("good job ", Hint());
        Assert.True(Game.Get("pickdrop.tray_Cherries").activeSelf);
        Game.Do("wait 5");
        Assert.True(LevelState.levelCleared());
    }

    [Fact]
    public void WrongItemUnderTheHandTurnsTheLabelRedForASecondAndNothingElse()
    {
        Game.Start(2);
        // Pressing while looking at place tray here, when the expected pick is the tray, is the
        // wrong-item case.
        Game.Do("look \"place tray here\"", "call Player handpress");
        Text label = Game.Of<raycaster>("Player").name;
        // The label turns red while nextpick and the player's area stay as they were.
        Assert.Equal(Color.red, label.color);
        Assert.Equal("pick this tray", NextPick());
        Assert.Equal(LevelScene.Area(2), Game.Get("Player").transform.position);
        // 1.5 seconds later the label is white again and the target is still shown, so only the
        // colour changed.
        Game.Do("wait 1.5");
        Assert.Equal(Color.white, label.color);
        Assert.True(Game.Shown("place tray here"));
        Assert.False(LevelState.levelCleared());
    }

    [Fact]
    public void ThirdSalatiniDropSendsThePlayerToTheOvenDoor()
    {
        Game.Start(5);
        // slatinipick and slatinidrop are called directly on the GameManager's pickdrop, each
        // followed by a wait before nextpick is read.
        pickdrop drops = Game.Of<pickdrop>("GameManager");
        for (int i = 1; i <= 3; i++)
        {
            drops.slatinipick(new GameObject("salatini"));
            Game.Do("wait 2.2");
            Assert.Equal("Dropable", NextPick());
            drops.slatinidrop(Game.Get("Level5Child1"));
            Game.Do("wait 2.4");
            // After drops one and two the next pick is salatini again; after the third it is ovan
            // door, and dropcount ends at 3.
            Assert.Equal(i < 3 ? "salatini" : "ovan door", NextPick());
        }
        Assert.Equal("now open the ovan door on your right side ", Hint());
        Assert.Equal(3, drops.dropcount);
    }

    [Fact]
    public void CatchRadiusFillsInGrowingStepsAndFailsOnce()
    {
        Game.Start(2);
        // Walking into CatchRadius and waiting 4 seconds shows the catch bar with an empty fill.
        Game.Do("walk CatchRadius", "wait 4");
        Image fill = Game.Of<Image>("RadiusFill");
        Assert.True(Game.Shown("CatchBar"));
        Assert.Equal(0f, fill.fillAmount);
        Game.Do("wait 0.1");
        // Fills are compared to three decimals: 0.02 after 0.1 more seconds, 0.06 after 4 more.
        Assert.Equal(0.02f, fill.fillAmount, 3);
        Game.Do("wait 4");
        Assert.Equal(0.06f, fill.fillAmount, 3);
        Game.Do("wait 40");
        // After 40 more seconds the fail window is shown and the fill stands at 1.1, above a full
        // bar.
        Assert.True(Game.Shown("FailWindow"));
        float full = fill.fillAmount;
        Assert.Equal(1.1f, full, 3);
        // Eight more seconds leave the fill unchanged and the fail counter at 1, so the fail is
        // counted once.
        Game.Do("wait 8");
        Assert.Equal(full, fill.fillAmount);
        Assert.Equal(1, LevelState.getfailCounter());
    }

    [Fact]
    public void LevelEndZonesMatchByLayerOrByTagOnly()
    {
        Game.Start(2);
        // EventZone entered as PlayerCar shows no instructions while the player's own walk does;
        // FinishZone entered as Enemy does not clear the level within 5.1 seconds.
        Game.Do("walk EventZone PlayerCar");
        Assert.False(Game.Shown("InstructionsPopUp"));
        Game.Do("walk EventZone");
        Assert.True(Game.Shown("InstructionsPopUp"));
        Game.Do("walk FinishZone Enemy", "wait 5.1");
        Assert.False(LevelState.levelCleared());
        Game.Do("walk FinishZone");
        // Reaching the finish zone freezes every axis of the player's Rigidbody before the level
        // clears 5.1 seconds later.
        Assert.Equal(RigidbodyConstraints.FreezeAll, Game.Of<Rigidbody>("Player").constraints);
        Game.Do("wait 5.1");
        Assert.True(LevelState.levelCleared());
    }

    [Fact]
    public void BackRoomHidesTenSecondsAfterTheInnerDoorUnlessThePlayerEnters()
    {
        Game.Start(1);
        // Passing InnerDoor from outside and going to the garden shows BackRoom and DoorCheck; ten
        // seconds later BackRoom and Hall are both hidden.
        Game.Do("walk InnerDoor/Outside", "walk Garden");
        Assert.True(Game.Shown("BackRoom"));
        Assert.True(Game.Shown("DoorCheck"));
        Game.Do("wait 10");
        Assert.False(Game.Shown("BackRoom"));
        Assert.False(Game.Shown("Hall"));
        Game.Start(1);
        // Walking into DoubleCheck instead keeps BackRoom shown past 10.5 seconds and disables the
        // DoubleCheck component.
        Game.Do("walk InnerDoor/Outside", "walk DoubleCheck", "wait 10.5");
        Assert.True(Game.Shown("BackRoom"));
        Assert.False(Game.Of<DoubleCheck>("DoubleCheck").enabled);
    }

    [Fact]
    public void LevelSixLazerGoesOffThenTheCountdownEndsInTheExplosion()
    {
        Game.Start(6);
        // The pickup at PickUpSpot turns the lazer off and hides Level6Child1.
        Game.Do("walk PickUpSpot", "call Player PickUpItem", "wait 0.5");
        Assert.Equal("Lazer is off now, you are good to go!", Game.Of<Text>("InsText").text);
        Assert.False(Game.Shown("Level6Child1"));
        // Pushing at ButtonSpot starts a countdown that shows 4.
        Game.Do("walk ButtonSpot", "call Player Push");
        Assert.Equal("Run away from Car, it is about to explode!", Game.Of<Text>("InsText").text);
        Assert.Equal("4", Game.Of<Text>("TimeText").text);
        // After 5.6 seconds it reads 0 and the cutscene camera has replaced the player camera;
        // Level6Child1 returns one second later and the player camera two seconds after that.
        Game.Do("wait 5.6");
        Assert.Equal("0", Game.Of<Text>("TimeText").text);
        Assert.True(Game.Of<Camera>("CutsceneCamera6").enabled);
        Assert.False(Game.Shown("PlayerCamera"));
        Game.Do("wait 1");
        Assert.True(Game.Shown("Level6Child1"));
        Game.Do("wait 2");
        Assert.True(Game.Shown("PlayerCamera"));
    }

    [Fact]
    public void ExtinguisherPutsTheFireOutOnLevelFive()
    {
        Game.Start(5);
        // The extinguisher is picked up before the fire spot; using it shows Spray and sets craft,
        // and both end within three seconds.
        Game.Do("walk FireExSpot", "call Player PickUpItem", "wait 0.5", "walk FireSpot", "call Player PickUpItem");
        Assert.True(Game.Shown("Spray"));
        Assert.True(Game.Of<Animator>("Player").GetBool("craft"));
        Game.Do("wait 3");
        Assert.False(Game.Shown("Spray"));
        Assert.False(Game.Of<Animator>("Player").GetBool("craft"));
        // The pickup at PickUpSpot then activates the pan, and five seconds later the level is
        // cleared.
        Game.Do("walk PickUpSpot", "call Player PickUpItem", "wait 0.5");
        Assert.True(Game.Get("PlayerMovement.m_Pan").activeSelf);
        Game.Do("wait 5");
        Assert.True(LevelState.levelCleared());
    }

    [Fact]
    public void PushedBullyIsHitAndTheOtherRunsToItsHideout()
    {
        Game.Start(9, 3);
        // Reaching Bully4 shows the BullyPush3 prompt.
        Game.Do("walk Bully4");
        Assert.True(Game.Shown("BullyPush3"));
        // The push disables Bully3's collider, plays Hit, hides both prompts and leaves the player
        // 1.4 units past Bully3 on z.
        Game.Do("call Player Push");
        Assert.False(Game.Shown("BullyPrompt"));
        Assert.False(Game.Of<Collider>("Bully3").enabled);
        Assert.True(Game.Of<Animator>("Bully3").GetCurrentAnimatorStateInfo(0).IsName("Hit"));
        Assert.Equal(Game.Get("Bully3").transform.position.z + 1.4f, Game.Get("Player").transform.position.z, 3);
        Assert.Equal("Catch other bully before he gets away!", Game.Of<Text>("InsText").text);
        Assert.False(Game.Shown("BullyPush3"));
        // Ten seconds later Bully4 has stopped running within 5 units of Hideout.
        Game.Do("wait 10");
        Assert.False(Game.Of<Animator>("Bully4").GetBool("run"));
        Assert.True(Vector3.Distance(Game.Get("Bully4").transform.position, Game.Get("Hideout").transform.position) <= 5);
    }

    [Fact]
    public void PoliceCarChasesThenSlowsDownWithinFifty()
    {
        Game.Start(10);
        NavMeshAgent agent = Game.Of<NavMeshAgent>("PoliceCar");
        // The agent is disabled first so that the assert shows StartDelay enabling it after 3.1
        // seconds.
        agent.enabled = false;
        Game.Do("call PoliceCar StartDelay", "wait 3.1");
        Assert.True(agent.enabled);
        Assert.True(Game.Shown("PoliceRadius"));
        // Speed is 30 when the chase starts and one second later drops to 10 with acceleration 10,
        // aimed at the player's position.
        Assert.Equal(30f, agent.speed);
        Game.Do("wait 1");
        Assert.Equal(10f, agent.speed);
        Assert.Equal(10f, agent.acceleration);
        Assert.Equal(Game.Get("Player").transform.position, agent.destination);
    }

    [Fact]
    public void GuardWalksItsRouteStopsToAttackAndResumesAtTheNextPoint()
    {
        Game.Start(2);
        NavMeshAgent agent = Game.Of<NavMeshAgent>("Guard");
        // The guard heads for WP1, then WP2 after 3 seconds, playing the aimed walk clip.
        Assert.Equal(Game.Get("WP1").transform.position, agent.destination);
        Game.Do("wait 3");
        Assert.Equal(Game.Get("WP2").transform.position, agent.destination);
        Assert.Equal("clip Walk with carbine aimed", Game.Of<Animation>("Guard").ToString());
        // Meeting the player disables the agent; when the player leaves, it resumes toward WP3,
        // the point after the one it was walking to.
        Game.Do("walk Guard");
        Assert.False(agent.enabled);
        Game.Do("walk Garden");
        Assert.True(agent.enabled);
        Assert.Equal(Game.Get("WP3").transform.position, agent.destination);
        // One more stop moves the target to WP0, so the route wraps after WP3.
        Game.Do("walk Guard", "walk Garden");
        Assert.Equal(Game.Get("WP0").transform.position, agent.destination);
        // waypoint_to_chase_norma sends the guard toward GermanShepherds within a second.
        Game.Do("call Guard waypoint_to_chase_norma", "wait 1");
        Assert.True(agent.enabled);
        Assert.Equal(Game.Get("GermanShepherds").transform.position, agent.destination);
        Game.Start(2);
        // With script set to normal after a fresh start, the guard still goes from WP1 to WP2
        // after 3 seconds.
        Game.Of<chasing>("Guard").script = chasing.other_script.normal;
        Game.Do("wait 3");
        Assert.Equal(Game.Get("WP2").transform.position, Game.Of<NavMeshAgent>("Guard").destination);
    }

    [Fact]
    public void WeaponComboCyclesTheStageClipsThroughEverySlot()
    {
        Game.Start(2);
        AttackTriggerC combo = Game.Of<AttackTriggerC>("Player");
        // The combo has five slots, and each switch fills them by cycling its clips: three FC
        // clips give FC0 FC1 FC2 FC0 FC1.
        Game.Do("call WeaponManager SwitchWeapon", "wait 0.8");
        Assert.Equal(new[] { "FC0", "FC1", "FC2", "FC0", "FC1" }, combo.attackCombo.Select(c => c.name));
        Assert.True(Game.Get("InAppWeaponManager.FCWeapon").activeSelf);
        // A second switch returns to the UnArmed clips and hides the FC weapon.
        Game.Do("call WeaponManager SwitchWeapon", "wait 0.8");
        Assert.Equal(new[] { "UnArmed0", "UnArmed1", "UnArmed2", "UnArmed0", "UnArmed1" }, combo.attackCombo.Select(c => c.name));
        Assert.False(Game.Get("InAppWeaponManager.FCWeapon").activeSelf);
        Game.Start(2, 1);
        Game.Do("call WeaponManager SwitchWeapon", "wait 0.8");
        // Two SC clips over five slots give SC0 SC1 SC0 SC1 SC0.
        Assert.Equal(new[] { "SC0", "SC1", "SC0", "SC1", "SC0" }, Game.Of<AttackTriggerC>("Player").attackCombo.Select(c => c.name));
    }

    [Fact]
    public void SwingLimitsWidenToFifteenNarrowToZeroAndWidenAgain()
    {
        Game.Start(2);
        HingeJoint hinge = Game.Of<HingeJoint>("Swing");
        // Twelve reads about a second apart, each also checking that min mirrors max.
        float[] seen = new float[12];
        for (int i = 0; i < seen.Length; i++)
        {
            Game.Do("wait 1.02");
            seen[i] = hinge.limits.max;
            Assert.Equal(-seen[i], hinge.limits.min);
        }
        // Max climbs by 3 to 15, falls by 3 to 0, then climbs again.
        Assert.Equal(new float[] { 3, 6, 9, 12, 15, 12, 9, 6, 3, 0, 3, 6 }, seen);
    }
}
