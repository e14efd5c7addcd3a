/*
 * Enters each quest trigger with the hero through GameScene.Touch, mostly after Play has started
 * quest 0. It checks what the trigger changes in the quest manager, the hero and itself. Many
 * triggers report their target or destroy themselves only after a delay, so the tests step past
 * each delay with Engine.Run or Engine.Frame. Assert.False on a scene field checks that the
 * trigger object has been destroyed.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The quest triggers, each entered by the player once play has begun.
/// </summary>
public class TriggerJobTests : SceneTest
{
    void Enter(trigger t) => GameScene.Touch(t.gameObject, scene.hero);

    [Fact]
    public void DoorShowsItsSevenHintsThenReports()
    {
        Play(0);
        // On entry the door stops its particles, disables its collider and hides the joystick,
        // then steps through the seven hints under Level2DoorInfo. At 24.3 seconds the seventh
        // hint shows with the target still pending. Six seconds later the hint is hidden, the
        // amount is 0 and the door is destroyed.
        Enter(scene.door);
        Assert.True(scene.door.GetComponent<ParticleSystem>().isStopped);
        Assert.False(scene.door.GetComponent<BoxCollider>().enabled);
        Assert.False(quest.joystick.activeSelf);
        Transform hints = quest.Level2DoorInfo.transform;
        Assert.True(hints.GetChild(0).gameObject.activeSelf);
        Engine.Run(24.3f);
        Assert.True(hints.GetChild(6).gameObject.activeSelf);
        Assert.Equal(1, Amount);
        Engine.Run(6);
        Assert.False(hints.GetChild(6).gameObject.activeSelf);
        Assert.Equal(0, Amount);
        Assert.False(scene.door);
    }

    [Fact]
    public void PillowIsReportedThenMovesToTheCylinder()
    {
        Play(0);
        // The pillow reports at once. Within 1.1 seconds its parent is moved under the cylinder's
        // parent at x = 30, and the pillow trigger is destroyed.
        Enter(scene.pillow);
        Assert.Equal(0, Amount);
        Transform pillow = scene.pillow.transform.parent;
        Engine.Run(1.1f);
        Assert.Same(quest.Cylender.transform.parent, pillow.parent);
        Assert.Equal(30, pillow.position.x);
        Assert.False(scene.pillow);
    }

    [Fact]
    public void Level2QuestIsWonFromTheStartByItsTrigger()
    {
        // Quest 12 starts without Play, so neither the intro nor StartOk runs, yet the pillow
        // trigger alone wins it. By 8.1 seconds the success box is open and quest 13 is saved.
        PlayerPrefs.SetInt("Quest", 12);
        Engine.Frame();
        Enter(scene.pillow);
        Engine.Run(8.1f);
        Assert.True(On(quest.successBox));
        Assert.Equal(13, PlayerPrefs.GetInt("Quest"));
    }

    [Fact]
    public void CarInHandsControlToTheZoneCar()
    {
        Play(0);
        // carIn hides the hero and hands control to the first zone 4 car: its controller, the
        // vehicle camera at distance 7.5, the RCC canvas and the minimap. One frame later the
        // trigger is gone.
        Enter(scene.carIn);
        GameObject car = quest.zone4enemies.transform.GetChild(0).gameObject;
        Assert.False(scene.hero.activeSelf);
        Assert.True(car.GetComponent<RCC_CarControllerV3>().enabled);
        Assert.Same(car.transform, quest.MainCamera.GetComponent<VehicleCamera>().target);
        Assert.Equal(7.5f, quest.MainCamera.GetComponent<VehicleCamera>().distance);
        Assert.True(quest.RCCCanvas.enabled);
        Assert.Same(car.transform, quest.minimap.GetComponent<MapCanvasController>().playerTransform);
        Engine.Frame();
        Assert.False(scene.carIn);
    }

    [Fact]
    public void ParkingReportsAndFreezesTheBody()
    {
        Play(0);
        // Parking reports the target and freezes every axis of the hero's rigidbody at once.
        Enter(scene.parking);
        Assert.Equal(0, Amount);
        Assert.Equal(RigidbodyConstraints.FreezeAll, scene.hero.GetComponent<Rigidbody>().constraints);
        Engine.Frame();
        Assert.False(scene.parking);
    }

    [Fact]
    public void CheckPointShowsItsMarkersAndGoes()
    {
        Play(0);
        // The checkpoint shows marker children under zones 4 and 6, then destroys itself within
        // 0.3 seconds.
        Enter(scene.checkPoint);
        Assert.True(quest.zone4enemies.transform.GetChild(1).GetChild(1).gameObject.activeSelf);
        Assert.True(quest.zone6enemies.transform.GetChild(1).gameObject.activeSelf);
        Engine.Run(0.3f);
        Assert.False(scene.checkPoint);
    }

    [Fact]
    public void FireTriggerPlacesThePlayerAndShowsTheWaterButton()
    {
        Play(4);
        // The trigger is moved to z = 9 so that the hero's new z shows it was placed at the
        // trigger.
        scene.fireCold.transform.position = new Vector3(5, 0, 9);
        Enter(scene.fireCold);
        Assert.Equal(9, scene.hero.transform.position.z);
        Assert.True(On(quest.FireColdButton));
        Assert.False(quest.joystick.activeSelf);
    }

    [Fact]
    public void CylinderFillsAndReportsAfterFiveSeconds()
    {
        Play(0);
        // The fill starts at once, but the target is reported only between 4.9 and 5.1 seconds, by
        // which time the fill amount is 1.
        Enter(scene.fillCylinder);
        Assert.True(quest.WaterFillBool);
        Assert.True(quest.WaterFill.transform.parent.gameObject.activeSelf);
        Engine.Run(4.9f);
        Assert.Equal(1, Amount);
        Engine.Run(0.2f);
        Assert.Equal(0, Amount);
        Assert.Equal(1, quest.WaterFill.fillAmount);
    }

    [Fact]
    public void PlayerTakesParkingAndSuccessObjects()
    {
        Play(0);
        // Here the hero is the object touched, so its own trigger handler runs. The parking spot
        // shows markers in zones 2 and 6, the success point reports the target, and both objects
        // are gone by the next frame.
        GameScene.Touch(scene.hero, scene.parkingSpot);
        Assert.True(quest.zone2enemies.transform.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.True(quest.zone6enemies.transform.GetChild(0).GetChild(1).gameObject.activeSelf);
        GameScene.Touch(scene.hero, scene.successPoint);
        Assert.Equal(0, Amount);
        Engine.Frame();
        Assert.False(scene.parkingSpot);
        Assert.False(scene.successPoint);
    }
}
