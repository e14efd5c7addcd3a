/*
 * Checks QuestManager's rules in the fresh scene that SceneTest builds. Each test picks a quest
 * through the saved "Quest" preference, usually by way of Play, calls the manager's public methods
 * and advances simulated time with Engine.Run or Engine.Frame so that delayed effects can land.
 * The assertions read panel visibility through On, saved counters through PlayerPrefs and the
 * level a button asks for through Application.requestedLevel. The clock, PlayerPrefs and the
 * static counters are shared, so each later step in a test relies on the state the earlier ones
 * left.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void FirstDeathShowsGameOverSecondOffersSkipAndAReachedTargetStartsAgain()
    {
        Play(0);
        // On the first failure the skip window stays shut, and the game-over panel is expected
        // only once 3.1 seconds of simulated time have passed.
        quest.GameOver();
        Assert.False(On(quest.skipWindow));
        Engine.Run(3.1f);
        Assert.True(On(quest.gameOver));

        // The panel is hidden first so that seeing it again after skkipno declines the skip shows
        // that skkipno turned it back on.
        quest.gameOver.gameObject.SetActive(false);
        quest.GameOver();
        Assert.True(On(quest.skipWindow));
        quest.skkipno();
        Assert.False(On(quest.skipWindow));
        Assert.True(On(quest.gameOver));

        // Reaching the target with "Hero1" restarts the failure count, so the next GameOver again
        // counts as a first one and opens no skip window.
        quest.reached("Hero1");
        quest.GameOver();
        Assert.False(On(quest.skipWindow));
    }

    [Fact]
    public void CountdownShowsItsFirstTickAndEndsInGameOverWithoutARestart()
    {
        Play(1);
        // Quest 1 runs a countdown whose label already reads 89 after the one frame Play steps
        // past StartOk.
        Assert.Equal("89", quest.timerText.text);
        // Frames are stepped until death is set, with a cap of 10000 so that a countdown which
        // never ends fails instead of hanging.
        for (int i = 0; i < 10000 && !quest.death; i++) Engine.Frame();
        Assert.Equal("0", quest.timerText.text);
        Assert.True(scene.collectable.activeSelf);
        // About a second after time runs out, the collectable and the timer label are hidden.
        // Because pause stays false, the countdown leads to game over rather than a restart.
        Engine.Run(1.1f);
        Assert.False(scene.collectable.activeSelf);
        Assert.False(On(quest.timerLabel));
        Assert.False(quest.pause);
        Engine.Run(2);
        Assert.True(On(quest.gameOver));
    }

    [Fact]
    public void FreeModeForcesQuestTen()
    {
        // Quest 3 is saved only to show that FreeMode overrides it: the first frame still starts
        // quest 10 with its own enemies, and it places the hero at x = 500.
        PlayerPrefs.SetInt("FreeMode", 1);
        PlayerPrefs.SetInt("Quest", 3);
        Engine.Frame();
        Assert.Equal(10, quest.getQuestID());
        Assert.True(quest.freeQuestenemies.activeSelf);
        Assert.False(quest.zone4enemies.activeSelf);
        Assert.False(quest.TargetPoint.activeSelf);
        Assert.True(quest.lastQuest);
        Assert.Equal(500, scene.hero.transform.position.x);
    }

    [Fact]
    public void QuestPastTheLastOneCompletesTheGame()
    {
        // Quest 16 lies past the last quest, so the first frame opens the game-over panel with the
        // completion text and its opening animation. By 3.1 seconds the text has changed.
        PlayerPrefs.SetInt("Quest", 16);
        Engine.Frame();
        Assert.Equal("Game Completed !", TextOf(quest.gameOverPanel));
        Assert.True(quest.gameOverPanel.GetComponent<Animation>().IsPlaying("GameOver_Open"));
        Engine.Run(3.1f);
        Assert.Equal("FROM NOW, ROBOT RULES !", TextOf(quest.gameOverPanel));
    }

    [Fact]
    public void QuestsTwoAndNineAskForARatingAndThreeFourSixSevenUnlockCars()
    {
        // One frame lets the scene start before quest ids are switched by hand.
        Engine.Frame();
        // Each tuple holds a quest id, whether showSuccessBox opens the rating box instead of the
        // success box, and the expected car1 and car2 values. Order matters because unlocks
        // persist in PlayerPrefs: quest 6 still shows the car1 that quest 3 set.
        foreach ((int id, bool rate, int car1, int car2) in new[] { (5, false, 0, 0), (2, true, 0, 0), (3, false, 1, 0), (6, false, 1, 1), (9, true, 1, 1) })
        {
            quest.setQuestID(id);
            // Both boxes are hidden before each call so that an assertion sees only what this call
            // opened.
            quest.successBox.gameObject.SetActive(false);
            quest.rateBox.gameObject.SetActive(false);
            quest.showSuccessBox();
            Assert.Equal(rate, On(quest.rateBox));
            Assert.Equal(!rate, On(quest.successBox));
            Assert.Equal(car1, PlayerPrefs.GetInt("car1"));
            Assert.Equal(car2, PlayerPrefs.GetInt("car2"));
        }

        // Preferences are wiped so that the Skiplevel unlocks start from zero. Skipping quest 4
        // sets only car1, and skipping quest 7 sets car2.
        PlayerPrefs.DeleteAll();
        quest.setQuestID(4);
        quest.Skiplevel();
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("car1"), PlayerPrefs.GetInt("car2")));
        quest.setQuestID(7);
        quest.Skiplevel();
        Assert.Equal(1, PlayerPrefs.GetInt("car2"));
    }

    [Fact]
    public void SuccessAndMenuButtonsLoadTheRightLevel()
    {
        Play(0);
        // In quest 0, reaching the target and waiting 8.2 seconds lets the success path save the
        // next quest, 1.
        quest.reached("Hero1");
        Engine.Run(8.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("Quest"));
        // SuccessRestart moves the saved quest back to 0 and reloads the current level, whose
        // index requestedLevel holds as text.
        quest.SuccessRestart();
        Assert.Equal(0, PlayerPrefs.GetInt("Quest"));
        Assert.Equal(Application.loadedLevel.ToString(), Application.requestedLevel);
        quest.questProgression1();
        Assert.Equal("CrazyLevelScene", Application.requestedLevel);
        quest.Restart();
        Assert.Equal(Application.loadedLevel.ToString(), Application.requestedLevel);

        // Home resets the saved quest to 0 whatever its value, here 5, and asks for MainMenu.
        PlayerPrefs.SetInt("Quest", 5);
        quest.Home();
        Assert.Equal(0, PlayerPrefs.GetInt("Quest"));
        Assert.Equal("MainMenu", Application.requestedLevel);
    }

    [Fact]
    public void StartOkStartsEachQuestsOwnParts()
    {
        Engine.Frame();
        // setQuestID changes the quest without replaying the intro, so each StartOk below runs
        // against the same scene. FireCount is set to 2 only to show that quest 4's start clears
        // it.
        quest.StartOk();
        Assert.False(On(quest.timerLabel));
        quest.setQuestID(4);
        QuestManager.FireCount = 2;
        quest.StartOk();
        Assert.Equal(0, QuestManager.FireCount);
        Assert.True(On(quest.timerLabel));
        quest.setQuestID(6);
        quest.StartOk();
        Assert.True(quest.WaterFillBool);
        Assert.False(quest.NewCylinder.activeSelf);
        quest.setQuestID(3);
        quest.StartOk();
        Assert.False(quest.RCCCanvas.enabled);
    }

    [Fact]
    public void LastBiteHidesTheEatButtonAndRefillsTheBar()
    {
        // Eatbar returns true while bites remain. After showEat, five calls succeed before it
        // returns false and hides Eat. The next call succeeds with the fill at 0.8, one fifth of
        // the bar, which matches five bites.
        quest.showEat();
        int bites = 0;
        while (quest.Eatbar()) bites++;
        Assert.Equal(5, bites);
        Assert.False(On(quest.Eat));
        Assert.True(quest.Eatbar());
        Assert.Equal(0.8f, quest.EatBAR.fillAmount, 4);
    }

    [Fact]
    public void TargetsCountDownOnceAndNeverBelowZero()
    {
        Play(0);
        // A report naming anyone other than Hero1 leaves quest 0's single target pending. Two
        // consumed calls for Hero1 lower the amount only once, and a later targetKilled does not
        // push it below 0.
        quest.reached("Someone else");
        Assert.Equal(1, Amount);
        quest.consumed("Hero1");
        quest.consumed("Hero1");
        Assert.Equal(0, Amount);
        quest.setQuestID(0);
        quest.targetKilled(scene.hero);
        Assert.Equal(0, Amount);
        Assert.Equal("0", TextOf(quest.animals[0].transform));
    }

    [Fact]
    public void RestartedQuestGetsFreshAmounts()
    {
        Play(0);
        // After the target is reached, setQuestID(0) restores the amount to 1 and rewrites the
        // first animal's counter text.
        quest.reached("Hero1");
        quest.setQuestID(0);
        Assert.Equal(1, Amount);
        Assert.Equal("1", TextOf(quest.animals[0].transform));
    }

    [Fact]
    public void ActiveFormIsTheDogAtFirstAndTheLastOneWhileInAVehicle()
    {
        // With the hero inactive and no other form chosen, getActivePlayer still returns the hero,
        // the starting form.
        scene.hero.SetActive(false);
        Assert.Same(scene.hero, scene.active.getActivePlayer());
        scene.hero.SetActive(true);
        Play(2);
        // After watr_b_in and 2.1 seconds, sitting in the car hides the spider and its joystick.
        // getActivePlayer keeps returning the spider as the form last used.
        forms.watr_b_in();
        Engine.Run(2.1f);
        forms.showDriveButton(scene.car);
        forms.sitInVehicle();
        Assert.False(scene.spider.activeSelf);
        Assert.Same(scene.spider, scene.active.getActivePlayer());
        Assert.False(scene.active.spider_joystick.activeSelf);

        // Leaving the vehicle brings back the spider and its joystick and keeps the hero hidden.
        forms.getOutOfVehicle();
        Assert.True(scene.spider.activeSelf);
        Assert.True(scene.active.spider_joystick.activeSelf);
        Assert.False(scene.hero.activeSelf);
    }

    [Fact]
    public void CarMissionArrowTurnsToTheSuccessPoint()
    {
        Play(0);
        // With carMission set, entering a car points that car's ArrowObject at the success target
        // point within 0.6 seconds.
        quest.carMission = true;
        forms.showDriveButton(scene.car);
        forms.sitInVehicle();
        Engine.Run(0.6f);
        Assert.Same(quest.successTargetPoint.transform, scene.car.transform.Find("ArrowObject").GetComponent<arrow>().target);
    }

    [Fact]
    public void RaceIsWonByTheHeroFirstAndLostToTheRival()
    {
        // In quest 3 the hero's touch on the race trigger reports the target without setting
        // death. Before StartOk, all three racers under zone 4 have TransLate off and no Run
        // animation.
        Play(3);
        Transform racers = quest.zone4enemies.transform;
        GameScene.Touch(scene.race.gameObject, scene.hero);
        Assert.Equal(0, Amount);
        Assert.False(quest.death);
        for (int i = 0; i < 3; i++)
        {
            Assert.False(racers.GetChild(i).GetComponent<TransLate>().enabled);
            Assert.False(racers.GetChild(i).GetChild(0).GetComponent<Animator>().GetBool("Run"));
        }

        // After StartOk, a rival reaching the trigger dances and sets death. A later touch by the
        // hero leaves the amount at 0.
        quest.setQuestID(3);
        quest.StartOk();
        GameObject rival = racers.GetChild(1).gameObject;
        GameScene.Touch(scene.race.gameObject, rival);
        Assert.True(rival.transform.GetChild(0).GetComponent<Animator>().GetBool("Dance"));
        Assert.True(quest.death);
        GameScene.Touch(scene.race.gameObject, scene.hero);
        Assert.Equal(0, Amount);
    }

    [Fact]
    public void KickedCarsOfTheOtherKindsAnimateTheChosenModel()
    {
        Play(0);
        // gameplay.count selects the entry of models whose kick animation is checked.
        Animator model = scene.active.models[gameplay.count].GetComponent<Animator>();
        // Both other kinds of kickable car are touched, kicked with a ButtonKick message and
        // checked in turn. The kick flag clears within 0.6 seconds and each car's box collider
        // ends disabled.
        foreach (GameObject car in new[] { scene.kickCar1, scene.kickCar2 })
        {
            GameScene.Touch(car, scene.hero);
            Assert.True(On(quest.KickVehicle));
            car.SendMessage("ButtonKick", null);
            Assert.True(model.GetBool("kick"));
            Engine.Run(0.6f);
            Assert.False(model.GetBool("kick"));
            Assert.False(car.GetComponent<BoxCollider>().enabled);
        }
    }
}
