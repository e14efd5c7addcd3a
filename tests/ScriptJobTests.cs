/*
 * Drives the scene's smaller scripts the way the engine would: by sending collision and trigger
 * messages, setting Input buttons and stepping frames. It then checks what each script leaves on
 * rigidbodies, animators, tags, transforms and the quest counters. Enter delivers OnTriggerEnter
 * with the other object's collider, as a physics contact would. Most tests begin with Play so that
 * a quest is running when the contact arrives.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of the other scripts, driven by contacts, input and frames.
/// </summary>
public class ScriptJobTests : SceneTest
{
    /// <summary>
    /// Rotation plus all three position axes. The whole constraints value is compared, so any
    /// missing or extra flag fails the check.
    /// </summary>
    const RigidbodyConstraints Frozen = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;

    static void Enter(GameObject into, GameObject other) => into.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    [Fact]
    public void CarReportsItsArrivalAndParking()
    {
        Play(0);
        Rigidbody body = scene.carControlled.GetComponent<Rigidbody>();
        // Arriving at the parking spot reports the target at once but leaves the body free, and
        // the full freeze follows after about 0.32 seconds.
        Enter(scene.carControlled, scene.parkingSpot);
        Assert.Equal(0, Amount);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Engine.Run(0.32f);
        Assert.Equal(Frozen, body.constraints);

        // The body is freed and quest 0 restarted so that reaching the success destination can be
        // checked alone. It hides the destination, reports the target and freezes the car without
        // a delay.
        body.constraints = RigidbodyConstraints.None;
        quest.setQuestID(0);
        Enter(scene.carControlled, scene.successDestination);
        Assert.False(scene.successDestination.activeSelf);
        Assert.Equal(0, Amount);
        Assert.Equal(Frozen, body.constraints);
    }

    [Fact]
    public void FireCatchesOnceAndFollowsItsTarget()
    {
        CatchFireC catcher = scene.hero.GetComponent<CatchFireC>();
        // Calling catchFire twice on one coin leaves a single child. Because the fire is a child
        // of the coin, it follows the coin to x = 3.
        catcher.catchFire(scene.coin);
        catcher.catchFire(scene.coin);
        Assert.Equal(1, scene.coin.transform.childCount);
        scene.coin.transform.position = new Vector3(3, 0, 0);
        Assert.Equal(3, scene.coin.transform.GetChild(0).position.x);
    }

    [Fact]
    public void PlayerPushesADragableObjectAgainAfterFourSeconds()
    {
        Play(0);
        // Hitting the crate pushes it along +z, shows its Particle child and retags it "Nothing".
        // After 4.1 seconds it is tagged "Dragable" again, so it can be pushed once more.
        scene.hero.SendMessage("OnControllerColliderHit", new ControllerColliderHit(scene.crate));
        Assert.True(scene.crate.GetComponent<Rigidbody>().velocity.z > 0);
        Assert.True(scene.crate.transform.Find("Particle").gameObject.activeSelf);
        Assert.Equal("Nothing", scene.crate.tag);
        Engine.Run(4.1f);
        Assert.Equal("Dragable", scene.crate.tag);
    }

    [Fact]
    public void TrafficAiDrivesThePedestrianAnimator()
    {
        Engine.Frame();
        Animator animator = scene.pedestrian.GetComponent<Animator>();
        // After one frame the pedestrian's animator has Speed 1 and Direction 45, and its
        // rigidbody has rotation frozen.
        Assert.Equal(1, animator.GetFloat("Speed"));
        Assert.Equal(45, animator.GetFloat("Direction"), 3);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, scene.pedestrian.GetComponent<Rigidbody>().constraints);

        // A velocity of 5 along world z is enough for the script to set Speed to 0.
        scene.pedestrian.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Engine.Frame();
        Assert.Equal(0, animator.GetFloat("Speed"));

        // Walking fast along its own facing, which is the world's x axis, it brakes too.
        scene.pedestrian.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        scene.pedestrian.GetComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
        Engine.Frame();
        Assert.Equal(0, animator.GetFloat("Speed"));
    }

    [Fact]
    public void SpinnersWheelsAndArrowsTurn()
    {
        Engine.Frame();
        // One frame turns the coin to 4 degrees about y and rolls every wheel of the parked car
        // past zero about z. setArrowDirection plus one frame aims quest.arrow[0] at the waypoint.
        quest.setArrowDirection(scene.waypoint.transform);
        Engine.Frame();
        Assert.Equal(4, scene.coin.transform.eulerAngles.y, 3);
        foreach (Transform wheel in scene.parkedCar.GetComponent<wheelRotate>().Wheels)
            Assert.True(wheel.eulerAngles.z > 0);
        Transform arrowTransform = quest.arrow[0].transform;
        Vector3 toTarget = scene.waypoint.transform.position - arrowTransform.position;
        // The arrow faces the waypoint when its forward vector, scaled by the distance, equals the
        // offset to the waypoint, so the difference must have length 0 to three places.
        Assert.Equal(0, (arrowTransform.forward * toTarget.magnitude - toTarget).magnitude, 3);
    }

    [Fact]
    public void AntiRollBarPushesTheWheelsApart()
    {
        TSAntiRollBar bar = scene.antiRoll.GetComponent<TSAntiRollBar>();
        // Wheel1 is compressed 0.05 more than wheel2, and the bar gives them equal and opposite
        // forces of +300 and −300.
        bar.wheel1.compression = 0.10f;
        bar.wheel2.compression = 0.05f;
        Engine.Frame();
        Assert.Equal(300, bar.wheel1.AntiRollBarForce, 2);
        Assert.Equal(-300, bar.wheel2.AntiRollBarForce, 2);
    }

    [Fact]
    public void Fire2PlaysTheAttackFor3AndAHalfSeconds()
    {
        Play(0);
        // Fire2 is held for one frame only. The attack flag is still on at 3.4 seconds and off by
        // 3.6, so the attack ends between the two.
        Input.SetButton("Fire2", true);
        Engine.Frame();
        Input.SetButton("Fire2", false);
        Assert.True(Model(scene.hero).GetBool("attack"));
        Engine.Run(3.4f);
        Assert.True(Model(scene.hero).GetBool("attack"));
        Engine.Run(0.2f);
        Assert.False(Model(scene.hero).GetBool("attack"));
    }

    [Fact]
    public void KickLaunchesTheVehicleWhichGoesLater()
    {
        Play(0);
        GameObject car = scene.kickCar;
        // Touching the car shows the kick button and leaving its trigger hides it. The second
        // touch brings the button back before ButtonKick runs.
        GameScene.Touch(car, scene.hero);
        Assert.True(On(quest.KickVehicle));
        car.SendMessage("OnTriggerExit", scene.hero.GetComponent<Collider>());
        Assert.False(On(quest.KickVehicle));
        GameScene.Touch(car, scene.hero);

        car.GetComponent<tsad>().ButtonKick();
        Assert.False(On(quest.KickVehicle));
        Assert.True(Model(scene.hero).GetBool("kick"));
        // Within 0.6 seconds the kick animation ends, the map marker and collider are off and the
        // car is above y = 0. A second later its second child shows. Eight seconds more destroy
        // it, and a destroyed Unity object tests as false.
        Engine.Run(0.6f);
        Assert.False(Model(scene.hero).GetBool("kick"));
        Assert.False(car.GetComponent<MapMarker>().isActive);
        Assert.False(car.GetComponent<BoxCollider>().enabled);
        Assert.True(car.transform.position.y > 0);
        Engine.Run(1);
        Assert.True(car.transform.GetChild(1).gameObject.activeSelf);
        Engine.Run(8);
        Assert.False(car);
    }

    [Fact]
    public void FallingIntoWaterFailsThenOffersTheSkip()
    {
        Play(0);
        GameObject water = scene.water;
        // Two OnTriggerStay messages in one frame give a single failure: the canvas is hidden at
        // once. The next frame shows FailedPanel and sets timeScale to 0 without opening the skip
        // window.
        scene.hero.SendMessage("OnTriggerStay", water.GetComponent<Collider>());
        scene.hero.SendMessage("OnTriggerStay", water.GetComponent<Collider>());
        Assert.False(On(quest.canvas));
        Engine.Frame();
        waterscript fall = scene.hero.GetComponent<waterscript>();
        Assert.True(On(fall.FailedPanel));
        Assert.False(On(quest.skipWindow));
        Assert.Equal(0, Time.timeScale);

        // A further contact after that frame is the second failure, which opens the skip window.
        scene.hero.SendMessage("OnTriggerStay", water.GetComponent<Collider>());
        Engine.Frame();
        Assert.True(On(quest.skipWindow));

        // With heli set, two frames leave exactly one Melee(Clone), so the spawn happens once
        // rather than on every frame.
        fall.heli = true;
        Engine.Frame();
        Engine.Frame();
        Assert.Single(Engine.Objects, o => o.name == "Melee(Clone)");
    }
}
