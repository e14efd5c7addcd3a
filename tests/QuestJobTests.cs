/*
 * Plays each quest job through the scene scripts on the stub engine. A test sets saved PlayerPrefs
 * or calls Play, then invokes the quest and tutorial methods directly. It advances simulated time
 * with Engine.Frame or Engine.Run so that Start, invokes, coroutines and destroys take place.
 * Windows are checked with On and texts with TextOf. Results are read from the saved prefs,
 * Time.timeScale, the hero's tag and position, and the requested level or URL that the stub
 * Application records.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The quest jobs, one test each, played through the scene as the player would.
/// </summary>
public class QuestJobTests : SceneTest
{
    [Fact]
    public void TutorialShowsOnePagePerOkThenStartsTheSavedQuest()
    {
        // Both prefs are set before the first frame, because the scripts' Start only runs inside
        // Engine.Frame. The asserts below rely on them: the tutorial opens, and quest 2 starts
        // once it is done.
        PlayerPrefs.SetInt("Tutorial", 1);
        PlayerPrefs.SetInt("Quest", 2);
        Engine.Frame();
        Transform pages = scene.tutorials.tutorialPanel.transform;
        Assert.True(pages.GetChild(0).gameObject.activeSelf);

        scene.tutorials.tutorialOk();
        Assert.False(pages.GetChild(0).gameObject.activeSelf);
        Assert.True(pages.GetChild(1).gameObject.activeSelf);
        scene.tutorials.tutorialOk();
        // After two OKs the quest is still 0. Only the third OK closes the panel and starts the
        // saved quest 2.
        Assert.Equal(0, quest.getQuestID());
        scene.tutorials.tutorialOk();

        Assert.False(On(scene.tutorials.tutorialPanel));
        Assert.Equal(2, quest.getQuestID());
        Assert.True(quest.zone3enemies.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
    }

    [Fact]
    public void QuestSetUpPlacesThePlayerRunsTheCutSceneThenShowsTheInfoBox()
    {
        // Quest 3 turns on zone4enemies, so the zone objects are numbered one above the quest id.
        PlayerPrefs.SetInt("Quest", 3);
        Engine.Frame();
        Assert.True(quest.zone4enemies.activeSelf);
        Assert.False(quest.zone1enemies.activeSelf);
        Assert.Equal(300, scene.hero.transform.position.x);
        Assert.True(scene.cutSceneCamera.activeSelf);
        Assert.False(scene.playerCamera.activeSelf);
        // The hero is tagged Nothing while the cut scene plays. It becomes Player once play
        // starts, as StartOkBeginsPlay checks.
        Assert.Equal("Nothing", scene.hero.tag);

        // 3.9 s is 195 frames and 0.2 s is 10 more. The info box must therefore appear between
        // about 3.9 and 4.1 s after the first frame.
        Engine.Run(3.9f);
        Assert.False(On(quest.infoBox));
        Engine.Run(0.2f);
        Assert.False(scene.cutSceneCamera.activeSelf);
        Assert.True(On(quest.infoBox));
        Assert.Equal("Drive the car to the marked place.", TextOf(quest.infoBox));
        Assert.True(quest.animals[0].activeSelf);
        Assert.Equal("1", TextOf(quest.animals[0].transform));
        // The OK button appears within 1.1 s more, and time is stopped (timeScale 0) while the box
        // waits.
        Engine.Run(1.1f);
        Assert.True(On(quest.infoBoxOk));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void StartOkBeginsPlay()
    {
        Play(1);
        Assert.Equal("Player", scene.hero.tag);
        Assert.Equal(1, Time.timeScale);
        Assert.False(On(quest.infoBox));
        Assert.True(On(quest.canvas));
        Assert.True(quest.joystick.activeSelf);
        Assert.True(scene.hero.GetComponent<PlayerInputControllerC>().enabled);
        Assert.True(On(quest.timerLabel));
    }

    [Fact]
    public void ReachingEveryTargetWinsTheQuest()
    {
        Play(0);
        // Right after the hero touches the success point, Amount is 0 and the text of the first
        // animals entry reads 0.
        GameScene.Touch(scene.hero, scene.successPoint);
        Assert.Equal(0, Amount);
        Assert.Equal("0", TextOf(quest.animals[0].transform));

        // The celebration starts within 2.1 s, but the success box appears only after 8.1 s in
        // all.
        Engine.Run(2.1f);
        Assert.True(Model(scene.hero).GetBool("celebrate"));
        Assert.False(On(quest.successBox));
        Engine.Run(6);
        Assert.True(On(quest.successBox));
        // Winning quest 0 saves a score of 500, advances the saved quest to 1, and sets Quest0 to
        // 1.
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(1, PlayerPrefs.GetInt("Quest0"));
        // The success point is destroyed, which makes it compare as false.
        Assert.False(scene.successPoint);
        Assert.Same(quest.zonePositions[1].transform, quest.arrow[0].GetComponent<arrow>().target);

        quest.hideSuccessStartNext();
        Assert.False(On(quest.successBox));
        // The stub only records the level request, and nothing is loaded.
        Assert.Equal("CrazyLevelScene", Application.requestedLevel);
    }

    [Fact]
    public void QuestTimeRunningOutRestartsTheQuest()
    {
        Play(0);
        Engine.Run(10);
        Assert.True(quest.getTime() < 90);
        // At most 10000 frames (200 s) run while waiting for the quest to pause. A timer that
        // never runs out then fails the asserts instead of hanging the test.
        for (int i = 0; i < 10000 && !quest.pause; i++) Engine.Frame();
        Assert.Equal("Player", scene.hero.tag);
        Assert.True(quest.getTime() <= 1);

        // 3.1 s after the pause, the timer reads 100 and the cut scene is back, with the hero
        // tagged Nothing again.
        Engine.Run(3.1f);
        Assert.Equal(100, quest.getTime());
        Assert.True(scene.cutSceneCamera.activeSelf);
        Assert.Equal("Nothing", scene.hero.tag);
    }

    [Fact]
    public void DeathShowsGameOverAndTheSecondOffersTheSkip()
    {
        Play(0);
        StatusC status = scene.hero.GetComponent<StatusC>();
        status.Death();
        Assert.Equal(0, status.health);
        // Game over must appear between 2.9 and 3.1 s after the death.
        Engine.Run(2.9f);
        Assert.False(On(quest.gameOver));
        Engine.Run(0.2f);
        Assert.True(On(quest.gameOver));

        quest.Revive();
        Assert.Equal(100, status.health);
        Assert.False(On(quest.gameOver));

        // The second death shows the skip window at once, with no wait.
        status.Death();
        Assert.True(On(quest.skipWindow));
        quest.Skiplevel();
        Assert.False(On(quest.skipWindow));
        // The saved quest and the level request are only checked after one more frame has run.
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));
        Assert.Equal("CrazyLevelScene", Application.requestedLevel);
    }

    [Fact]
    public void PauseMenuPausesAndResumes()
    {
        Play(0);
        quest.PauseMenu();
        Assert.Equal(0, Time.timeScale);
        Assert.True(On(quest.pauseWindow));
        Assert.False(quest.playercfpp.activeSelf);
        quest.PauseMenu();
        Assert.Equal(1, Time.timeScale);
        Assert.False(On(quest.pauseWindow));
        Assert.True(quest.playercfpp.activeSelf);

        quest.PauseMenu();
        quest.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(On(quest.pauseWindow));

        // Escape is held for one frame. SetKey marks it as just pressed, that frame's Update sees
        // GetKeyDown, and EndFrame then clears the press.
        Input.SetKey(KeyCode.Escape, true);
        Engine.Frame();
        Input.SetKey(KeyCode.Escape, false);
        Assert.Equal(0, Time.timeScale);
        Assert.True(On(quest.pauseWindow));
        // Held for two frames, GetKeyDown is true only in the first, so the menu toggles once and
        // closes. Frames still run Update at timeScale 0 (with deltaTime 0), so the key is read
        // while paused.
        Input.SetKey(KeyCode.Escape, true);
        Engine.Frame();
        Engine.Frame();
        Input.SetKey(KeyCode.Escape, false);
        Assert.Equal(1, Time.timeScale);
        Assert.False(On(quest.pauseWindow));
    }

    [Fact]
    public void EatingBitesTheBarDown()
    {
        Play(0);
        quest.showEat();
        Assert.True(On(quest.Eat));
        Assert.True(scene.hero.GetComponent<PlayerInputControllerC>().eats);
        Assert.True(quest.Eatbar());
        // After one bite, the bar is checked to 4 decimal places.
        Assert.Equal(0.8f, quest.EatBAR.fillAmount, 4);
    }

    [Fact]
    public void InfoPanelStopsTimeAndShowsTheStatement()
    {
        Play(4);
        quest.OpenInfoPanel();
        Assert.Equal(0, Time.timeScale);
        Assert.True(On(quest.questInfoPanel));
        Assert.Equal("Put out the three fires.", TextOf(quest.questInfoPanel));
        quest.CloseInfoPanel();
        Assert.Equal(1, Time.timeScale);
        Assert.False(On(quest.questInfoPanel));
    }

    [Fact]
    public void RunningSpeedsUpTheJoystickAndTheSteps()
    {
        Play(0);
        quest.speedup();
        // Running sets the joystick's y speed to 15 and the model speed to 1.6. Slowing down puts
        // them back to 8 and 1.
        Assert.Equal(15, quest.joystick.GetComponent<EasyJoystick>().speed.y);
        Assert.Equal(1.6f, Model(scene.hero).speed);
        quest.speeddown();
        Assert.Equal(8, quest.joystick.GetComponent<EasyJoystick>().speed.y);
        Assert.Equal(1, Model(scene.hero).speed);
    }

    [Fact]
    public void ThreeWaterShotsPutOutTheFires()
    {
        Play(4);
        Transform fires = quest.zone5enemies.transform.GetChild(0);
        for (int shot = 0; shot < 3; shot++)
        {
            // Each shot hides the FireColdButton, and the next fire in order goes out within 1.1
            // s.
            quest.FireBurnt();
            Assert.False(On(quest.FireColdButton));
            Engine.Run(1.1f);
            Assert.False(fires.GetChild(shot).gameObject.activeSelf);
        }
        // Fire 8 stays lit, since the three shots only reach the first three fires.
        Assert.True(fires.GetChild(8).gameObject.activeSelf);
        Assert.Equal(0, Amount);
    }

    [Fact]
    public void WaterBarFillsOver45SecondsAndThePlayerDies()
    {
        Play(6);
        // The water bar's parent is already active when quest 6 starts.
        Assert.True(quest.WaterFill.transform.parent.gameObject.activeSelf);
        // 22.5 s is 1125 frames, and the bar is about half full, checked to one decimal. Another
        // 23 s brings the total to 45.5 s, past the 45 s fill, and the hero is dead.
        Engine.Run(22.5f);
        Assert.Equal(0.5f, quest.WaterFill.fillAmount, 1);
        Engine.Run(23);
        Assert.Equal(0, scene.hero.GetComponent<StatusC>().health);
        Assert.True(quest.death);
    }

    [Fact]
    public void RateUsOpensTheStorePageAndMovesOn()
    {
        Play(2);
        quest.reached("Hero1");
        // 8.2 s after Hero1 is reached, the rate box is shown.
        Engine.Run(8.2f);
        Assert.True(On(quest.rateBox));
        quest.RateUs();
        // The stub Application records the URL instead of opening it. The store link is built from
        // Adpack.PACKAGE_NAME.
        Assert.Equal("market://details?id=" + Adpack.PACKAGE_NAME, Application.requestedURL);
        Assert.False(On(quest.rateBox));
        // Rating moves the saved quest on from 2 to 3.
        Assert.Equal(3, PlayerPrefs.GetInt("Quest"));
    }

    [Fact]
    public void PlayerButtonsActOnThePlayer()
    {
        Play(0);
        quest.Hit();
        Assert.True(Model(scene.hero).GetBool("attack"));
        quest.Jump();
        Assert.True(Model(scene.hero).GetBool("jump"));
        quest.startFuriousAttack();
        Assert.True(scene.hero.GetComponent<FuriousAttack>().targets[0].activeSelf);

        quest.enableChild1();
        quest.enableChild2();
        Assert.True(quest.childHorse2.activeSelf);
        // The first child horse is put 20 units ahead on z. After 1 s it must be within 15 units
        // of the hero.
        quest.childHorse1.transform.position = scene.hero.transform.position + new Vector3(0, 0, 20);
        Engine.Run(1);
        Assert.True((quest.childHorse1.transform.position - scene.hero.transform.position).magnitude < 15);

        quest.OFFPlayer();
        Assert.False(scene.hero.activeSelf);
        quest.ONPlayer();
        Assert.True(scene.hero.activeSelf);

        // The door info is switched on first, so that DoorInfo can be seen turning it off.
        quest.Level2DoorInfo.gameObject.SetActive(true);
        quest.DoorInfo();
        Assert.False(On(quest.Level2DoorInfo));

        // setArrowDirection points the first arrow at the given zone, and disableArrow hides the
        // spider arrow.
        quest.setArrowDirection(quest.zonePositions[4].transform);
        Assert.Same(quest.zonePositions[4].transform, quest.arrow[0].GetComponent<arrow>().target);
        quest.disableArrow();
        Assert.False(quest.spider_arrow.activeSelf);
    }
}
