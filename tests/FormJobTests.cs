/*
 * Drives the game's form-change and vehicle scripts on the stub engine, one scenario per test.
 * Each test starts the scene with Play and calls the scripts' public methods directly. It then
 * advances simulated time with Engine.Run (frames of 0.02 s) or Engine.Frame, so that invokes,
 * coroutines and end-of-frame destroys have happened before the asserts. The checks cover which
 * body and joystick are active, what the cameras and the minimap follow, and where the hero is put
 * back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The forms and vehicle jobs: Tranformation with dogsactive and flying on the GameManager.
/// </summary>
public class FormJobTests : SceneTest
{
    dogsactive Active => scene.active;
    VehicleCamera Camera => scene.playerCamera.GetComponent<VehicleCamera>();
    /// <summary>
    /// This is the transform held by the minimap's MapCanvasController as playerTransform. Tests
    /// compare it with the transform of each new form.
    /// </summary>
    Transform MapCentre => quest.minimap.GetComponent<MapCanvasController>().playerTransform;

    [Fact]
    public void DogTurnsIntoSpiderThenTruckThenBackIntoDog()
    {
        Play(2);
        forms.watr_b_in();
        // The flying button is already off before a single frame has run.
        Assert.False(On(scene.gameManager.GetComponent<flying>().btn_flyin));
        // 2.1 s is 105 frames (2.1 / 0.02, rounded), and the spider must have taken over by then.
        Engine.Run(2.1f);
        Assert.True(scene.spider.activeSelf);
        Assert.False(scene.hero.activeSelf);
        Assert.True(Active.spider_joystick.activeSelf);
        Assert.False(Active.joysticks.activeSelf);
        Assert.Same(scene.spider.transform, Camera.target);
        Assert.Equal(5.5f, Camera.distance);
        Assert.Same(scene.spider.transform, MapCentre);
        // Two more seconds bring on the board_out and TruckIn buttons.
        Engine.Run(2);
        Assert.True(On(forms.board_out));
        Assert.True(On(forms.TruckIn));

        forms.watr_b_in1();
        Engine.Run(2.5f);
        Assert.True(scene.truck.activeSelf);
        Assert.False(scene.spider.activeSelf);
        Assert.True(Active.Arrow_joystick.activeSelf);
        Assert.Same(scene.truck.transform, Camera.target);
        Assert.Equal(5.4f, Camera.distance);
        Assert.Same(scene.truck.transform, MapCentre);

        forms.watr_b_out();
        Engine.Run(2.1f);
        Assert.True(scene.hero.activeSelf);
        Assert.False(scene.truck.activeSelf);
        Assert.True(Active.joysticks.activeSelf);
        Assert.Same(scene.hero.transform, Camera.target);
        Assert.Equal(10f, Camera.distance);
        Assert.Same(scene.hero.transform, MapCentre);
        // Back on foot, the first touch zone of the hero's controls must not be hidden.
        Assert.False(Active.cfpp.GetComponent<TouchController>().touchZones[0].hidden);
    }

    [Fact]
    public void SittingInAVehicleHandsControlToIt()
    {
        Play(0);
        forms.showDriveButton(scene.car);
        Assert.True(On(forms.Drive));
        forms.sitInVehicle();
        Assert.False(scene.hero.activeSelf);
        Assert.False(scene.playerCamera.activeSelf);
        Assert.False(On(forms.Drive));
        Assert.True(forms.drivingCam.activeSelf);
        Assert.Same(scene.car.transform, forms.drivingCam.GetComponent<VehicleCamera>().target);
        // None means the car's Rigidbody has no frozen axes while it is being driven.
        Assert.Equal(RigidbodyConstraints.None, scene.car.GetComponent<Rigidbody>().constraints);
        Assert.False(scene.car.transform.Find("Pointer").gameObject.activeSelf);
        GameObject carArrow = scene.car.transform.Find("ArrowObject").gameObject;
        Assert.True(carArrow.activeSelf);
        Assert.Same(quest.TargetPoint.transform, carArrow.GetComponent<arrow>().target);
        Assert.False(forms.MainControl.activeSelf);
        Assert.True(forms.driving);

        forms.getOutOfVehicle();
        Assert.True(scene.hero.activeSelf);
        Assert.True(scene.playerCamera.activeSelf);
        Assert.False(forms.drivingCam.activeSelf);
        Assert.False(carArrow.activeSelf);
        // This is an exact float comparison: the hero must stand exactly 6 units along x from the
        // car.
        Assert.Equal(scene.car.transform.position.x + 6, scene.hero.transform.position.x);
        Assert.True(forms.MainControl.activeSelf);
        Assert.False(forms.driving);
    }

    [Fact]
    public void RobotCarIsDrivenAndLeftAsADummy()
    {
        Play(0);
        // The position is taken before getting in, since the robot car is moved away (to z 50)
        // while the yellow car stands in for it.
        Vector3 parked = scene.robotCar.transform.position;
        forms.showDriveButton_its(scene.robotCar);
        Assert.True(On(forms.Drive_its));
        forms.setin_its_vehicle();
        Assert.False(scene.hero.activeSelf);
        Assert.True(forms.yellow_car.activeSelf);
        Assert.Equal(parked.x, forms.yellow_car.transform.position.x);
        Assert.Equal("Player", forms.yellow_car.tag);
        Assert.Equal(50, scene.robotCar.transform.position.z);
        Assert.Same(forms.yellow_car.transform, forms.drivingCam.GetComponent<VehicleCamera>().target);

        forms.getOutOfVehicle_its();
        Assert.True(scene.hero.activeSelf);
        Assert.Equal(parked.x + 5, scene.hero.transform.position.x);
        Assert.Equal(-15, forms.yellow_car.transform.position.y);
        GameObject dummy = forms.dummy_obj;
        // The dummy comes from Instantiate, so the stub appends (Clone) to the prefab's name.
        Assert.Equal("YellowDummy(Clone)", dummy.name);
        Assert.True(dummy.GetComponent<BoxCollider>().enabled);
        Assert.Equal(parked.x, dummy.transform.position.x);

        forms.duyoff();
        Engine.Run(7.1f);
        // Assert.False on an engine object passes once the object is destroyed, since a destroyed
        // Object converts to false. The 7.1 s wait gives the destroy time to land.
        Assert.False(dummy);
    }

    [Fact]
    public void BikeIsRiddenAndLeftAsADummy()
    {
        Play(0);
        Vector3 parked = scene.bike.transform.position;
        Button fly = scene.gameManager.GetComponent<flying>().btn_flyin;
        forms.show_bikeDriveButton(scene.bike);
        Assert.True(On(forms.bike_in_btn));
        forms.bikein();
        // One frame is needed because Destroy only takes effect at the end of a frame. Before that
        // frame, scene.bike would still be true.
        Engine.Frame();
        Assert.False(scene.bike);
        Assert.False(forms.btn_laser.activeSelf);
        Assert.False(On(fly));
        Assert.False(scene.hero.activeSelf);
        Assert.False(On(forms.bike_in_btn));
        Assert.True(On(forms.bike_out_btn));
        Assert.True(On(forms.bike_canvas));
        Assert.True(On(forms.bike_cam));
        // The ridden bike is reached through the bike camera's target, the only handle the test
        // has on the spawned clone.
        Transform ridden = forms.bike_cam.GetComponent<VehicleCamera>().target;
        Assert.Equal("BikePrefab(Clone)", ridden.name);
        Assert.Equal(parked.x, ridden.position.x);
        Assert.False(forms.MainControl.activeSelf);

        forms.bikeout();
        Engine.Frame();
        Assert.False(ridden);
        Assert.True(scene.hero.activeSelf);
        // The hero comes back 5 units along x from where the bike was parked.
        Assert.Equal(parked.x + 5, scene.hero.transform.position.x);
        Assert.True(forms.btn_laser.activeSelf);
        Assert.True(On(fly));
        Assert.False(On(forms.bike_canvas));
        Assert.False(On(forms.bike_cam));
        Assert.True(forms.MainControl.activeSelf);
        GameObject dummy = forms.dummy_obj;
        Assert.Equal("BikeDummy(Clone)", dummy.name);
        forms.laser();
        Engine.Run(7.1f);
        Assert.False(dummy);

        // The drive button is shown and then hidden again, to check that hideDriveButton turns off
        // the bike button.
        forms.show_bikeDriveButton(scene.bike);
        forms.hideDriveButton();
        Assert.False(On(forms.bike_in_btn));
        forms.spawnWalkerAtPoint(new Vector3(7, 0, 7));
        // spawnWalkerAtPoint puts the hero at exactly the given point.
        Assert.Equal(7, scene.hero.transform.position.x);
    }
}
