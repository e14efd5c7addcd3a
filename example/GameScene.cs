/*
 * Builds the game's object graph in the constructor, step by step, so that each step reads only
 * objects made before it: the GameManager and its scripts, the player forms, the quest manager's
 * world, the vehicles, the other scripts' objects, and then the triggers. Placeholders runs last
 * and fills whatever QuestManager and Tranformation still hold as null. Apart from the GameManager
 * itself, every GameObject comes from Make, which sets the parent, zeroes the local position and
 * sets the active flag. Touch imitates a trigger contact by sending OnTriggerEnter in both
 * directions.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as Unity would load it: the GameManager with its scripts, the
/// HUD, the player's forms, cameras, zones, vehicles and the quest triggers, joined as the scripts'
/// fields, child indices and names ask. Fields that nothing looks into get blank placeholders.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Each of these is assigned once in the constructor, so a host reads the very objects the
    /// scripts were wired to, as Program does with hero, successPoint and quest.
    /// </summary>
    public readonly GameObject gameManager, hero, spider, truck, playerCamera, cutSceneCamera, successPoint;
    public readonly QuestManager quest;
    public readonly Tranformation forms;
    public readonly dogsactive active;
    public readonly Tutorials tutorials;
    public readonly GameObject car, robotCar, bike, carControlled, successDestination, parkingSpot, crate, pedestrian, coin, parkedCar;
    public readonly GameObject antiRoll, kickCar, kickCar1, kickCar2, water, collectable, waypoint;
    public readonly trigger door, pillow, carIn, parking, race, checkPoint, fireCold, fillCylinder;

    public GameScene()
    {
        Engine.Reset();
        gameManager = new GameObject("GameManager");
        // QuestManager, dogsactive and the others have to share this one object, because
        // PlayerTriggerEvents, QuestProgress and watchvideo reach them through GetComponent on
        // their own GameObject.
        quest = gameManager.AddComponent<QuestManager>();
        gameManager.AddComponent<Quests>();
        tutorials = gameManager.AddComponent<Tutorials>();
        active = gameManager.AddComponent<dogsactive>();
        forms = gameManager.AddComponent<Tranformation>();
        // Passing true overrides Ui's hidden default, so the fly button starts shown; Health below
        // does the same.
        gameManager.AddComponent<flying>().btn_flyin = Ui<Button>("FlyButton", true);
        gameManager.AddComponent<CLProgress>();
        collectable = Make("Collectable");
        // The collectable is made first so that the array holds a live object; removeOnTimeUp
        // switches each entry off.
        gameManager.AddComponent<CollectionQuest>().collectables = new[] { collectable };
        gameManager.AddComponent<PlayerTriggerEvents>();
        gameManager.AddComponent<QuestProgress>();
        gameManager.AddComponent<CanvasScript>();
        gameManager.AddComponent<JoystickEvent>();
        gameManager.AddComponent<watchvideo>();
        gameManager.AddComponent<AudioSource>();

        // The player: the robot dog "Hero1", and the spider walker and truck it turns into.
        hero = Form("Hero1", true);
        hero.tag = "Player";
        // Form has already made Model and AttackPoint, so these two become children 2 and 3.
        Make("par", hero.transform, false);
        Make("ActionCamera", hero.transform, false);
        // Form added this AttackTriggerC and filled mainModel and attackPoint, which the lines
        // below reuse.
        AttackTriggerC attack = hero.GetComponent<AttackTriggerC>();
        attack.mainModel.AddComponent<roboscript>();
        hero.AddComponent<StatusC>();
        hero.AddComponent<Rigidbody>();
        hero.AddComponent<FuriousAttack>().targets = new[] { Make("FuriousTarget", null, false) };
        hero.AddComponent<DestroyObjects>();
        hero.AddComponent<CatchFireC>().fire = Make("Fire", null, false);
        hero.AddComponent<trigger>();
        waterscript fall = hero.AddComponent<waterscript>();
        fall.FailedPanel = Ui<Image>("FailedPanel");
        fall.health = Ui<Image>("Health", true);
        fall.Melee = Make("Melee", null, false);
        // The fall script uses the same AttackPoint transform as the attack.
        fall.Attackpoint = attack.attackPoint;
        // The Legs child is made before Model, so on the spider Model is child 1, not child 0.
        spider = Form("Spider", false, "Legs");
        truck = Form("Truck", false);

        active.germanshepherds = hero;
        active.spider = spider;
        active.Truck = truck;
        active.joysticks = Make<EasyJoystick>("Joystick").gameObject;
        // The spider and arrow joysticks start hidden; dogsactive.enableComponents shows whichever
        // one getActiveJoystick picks.
        active.spider_joystick = Make<EasyJoystick>("SpiderJoystick", null, false).gameObject;
        active.Arrow_joystick = Make<EasyJoystick>("ArrowJoystick", null, false).gameObject;
        active.cfpp = Make<TouchController>("CFPP").gameObject;
        // Four zones, each starting with hidden set to false.
        active.cfpp.GetComponent<TouchController>().touchZones = new[] { new TouchZone(), new TouchZone(), new TouchZone(), new TouchZone() };
        // One-element arrays are enough while gameplay.count stays 0, the index the gameplay
        // summary names for models, players, playerList and arrow.
        active.models = new[] { attack.mainModel };
        playerCamera = Make("PlayerCamera");
        playerCamera.AddComponent<VehicleCamera>().target = hero.transform;
        active.playerCamera = playerCamera;

        // The quest manager's world: zones, their positions, the quest arrow and the HUD.
        cutSceneCamera = Make("CutSceneCamera");
        cutSceneCamera.AddComponent<CutsceneManager>();
        quest.CutSceneCam = cutSceneCamera;
        // The Camera component goes on the PlayerCamera object, which already carries the
        // VehicleCamera that follows hero.
        quest.MainCamera = playerCamera.AddComponent<Camera>();
        // Both fields get the same CFPP object.
        quest.CFPP = quest.playercfpp = active.cfpp;
        quest.joystick = active.joysticks;
        quest.players = quest.playerList = new[] { hero };
        quest.TargetPoint = Make("TargetPoint");
        quest.successTargetPoint = Make("SuccessTargetPoint");
        GameObject questArrow = Make("QuestArrow");
        questArrow.AddComponent<arrow>().destination = quest.TargetPoint;
        quest.arrow = new[] { questArrow };
        quest.spider_arrow = questArrow;
        quest.zonePositions = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // QuestProgress points the arrow at zonePositions[questId] only for ids below 10, the
            // array's length; ZonePosition3, for example, sits at (300, 0, 50).
            quest.zonePositions[i] = Make("ZonePosition" + i);
            quest.zonePositions[i].transform.position = new Vector3(100 * i, 0, 50);
        }
        quest.CutsceneModel = new[] { Make("CutsceneModel0", null, false) };
        // Growing the array to 11 keeps CutsceneModel0 at index 0 and leaves indices 1 to 10 null;
        // Placeholders skips array fields, so they stay null.
        Array.Resize(ref quest.CutsceneModel, 11);
        quest.zone1enemies = Make("Zone1");
        // A child of Zone1 with a BoxCollider, so that Touch can hand its collider to the hero;
        // Program touches the hero and this object.
        successPoint = Make<BoxCollider>("SuccessPoint", quest.zone1enemies.transform).gameObject;
        successPoint.tag = "SuccessParticle";
        // Trace: Sign and Marker are made under Area; index 1 is listed, so Marker starts off and
        // Sign starts on.
        quest.zone2enemies = Zone("Zone2", "Area", new[] { "Sign", "Marker" }, 1);
        quest.zone3enemies = Make("Zone3");
        quest.zone4enemies = Make("Zone4");
        // Racers are parented to zone4enemies, so they must come after it; this racer's car
        // controller starts disabled.
        Racer("Racer", "Model").AddComponent<RCC_CarControllerV3>().enabled = false;
        Racer("EnemyRace", "Model", "Marker").tag = "Player";
        Racer("Racer2", "Model");
        // Indices 3, 5, 6, 7 and 8 hide Smoke1, Marker2, Marker3, Smoke2 and Smoke3; Fire1 to
        // Fire3 and Marker1 start shown.
        quest.zone5enemies = Zone("Zone5", "Fires", new[] { "Fire1", "Fire2", "Fire3", "Smoke1", "Marker1", "Marker2", "Marker3", "Smoke2", "Smoke3" }, 3, 5, 6, 7, 8);
        quest.zone6enemies = Zone("Zone6", "Area", new[] { "Sign", "Marker" }, 1);
        Make("CheckPointMarker", quest.zone6enemies.transform, false);
        quest.zone7enemies = Make("Zone7");
        quest.zone8enemies = Make("Zone8");
        quest.zone9enemies = Make("Zone9");
        quest.zone10enemies = Make("Zone10");
        quest.freeQuestenemies = Make("FreeZone");
        // It is named Hero1 to match the one target name in Quests; Program prints this name and
        // the Amount text beneath it.
        GameObject icon = Make("Hero1", null, false);
        Make<Text>("Amount", icon.transform);
        quest.animals = new[] { icon };
        quest.infoBox = Panel("InfoBox");
        quest.questInfoPanel = Panel("QuestInfoPanel");
        quest.gameOverPanel = Panel("GameOverPanel");
        quest.gameOverPanel.gameObject.AddComponent<Animation>();
        quest.Level2DoorInfo = Ui<Image>("Level2DoorInfo");
        for (int i = 1; i <= 7; i++) Make("DoorHint" + i, quest.Level2DoorInfo.transform, false);
        // The fill image sits under a hidden WaterBar and starts at 0, empty.
        quest.WaterFill = Make<Image>("WaterFill", Make("WaterBar", null, false).transform);
        quest.WaterFill.fillAmount = 0;
        quest.minimap = Make("Minimap");
        quest.minimap.AddComponent<MapCanvasController>().playerTransform = hero.transform;
        quest.childHorse1 = Follower("Child1");
        quest.childHorse2 = Follower("Child2");
        GameObject stand = Make("CylinderStand");
        stand.transform.position = new Vector3(30, 0, 30);
        // The stand is moved before the cylinder is parented with a zero local position, so the
        // cylinder is placed at the stand's (30, 0, 30).
        quest.Cylender = Make("Cylinder", stand.transform);
        quest.WaterShower = Make("WaterShower", null, false);
        tutorials.tutorialPanel = Ui<Image>("TutorialPanel");
        for (int i = 1; i <= 3; i++) Make("TutorialPage" + i, tutorials.tutorialPanel.transform, false);

        // Vehicles: a car to sit in, a robot car, a bike, and the cars that Tranformation swaps in.
        car = Make("Car");
        // FreezeAll is 126, which locks every position and rotation axis.
        car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        Make("Pointer", car.transform);
        Make("ArrowObject", car.transform, false).AddComponent<arrow>().destination = quest.TargetPoint;
        robotCar = Make("YellowRobotCar");
        robotCar.AddComponent<Renderer>();
        robotCar.transform.position = new Vector3(20, 0, 0);
        bike = Make("Bike");
        bike.transform.position = new Vector3(-20, 0, 0);
        // Each Vehicle has Body as child 0 and Seat as child 1; Kickable relies on that order.
        forms.yellow_car = Vehicle("YellowCar", false);
        forms.white_car = Vehicle("WhiteCar", false);
        forms.red_car = Vehicle("RedCar", false);
        forms.bike_prefeb = Vehicle("BikePrefab", false);
        // The four driven vehicles get enabled colliders and gravity, unlike the dummies below.
        foreach (GameObject driven in new[] { forms.yellow_car, forms.white_car, forms.red_car, forms.bike_prefeb })
        {
            driven.AddComponent<BoxCollider>();
            driven.AddComponent<Rigidbody>();
        }
        forms.yellowdummy = Dummy("YellowDummy");
        forms.whitedummy = Dummy("WhiteDummy");
        forms.reddummy = Dummy("RedDummy");
        forms.bike_dummy = Dummy("BikeDummy");
        forms.drivingCam = Make("DrivingCamera", null, false);
        forms.drivingCam.AddComponent<VehicleCamera>();
        forms.bike_cam = Make<Camera>("BikeCamera", null, false);
        forms.bike_cam.gameObject.AddComponent<VehicleCamera>();
        forms.bike_canvas = Make<Canvas>("BikeCanvas", null, false);
        forms.MainControl = Make("MainControl");
        forms.rccCanvas = Make("RCCCanvas", null, false);

        // The other scripts' objects.
        carControlled = Make<BoxCollider>("Hero1").gameObject;
        carControlled.AddComponent<Rigidbody>();
        carControlled.AddComponent<Manager>().gameManager = gameManager;
        carControlled.AddComponent<CarControl>();
        successDestination = Make<BoxCollider>("SuccessDestination").gameObject;
        parkingSpot = Make<BoxCollider>("ParkingSpot").gameObject;
        parkingSpot.tag = "Parking";
        crate = Make("Crate");
        crate.tag = "Dragable";
        crate.AddComponent<Rigidbody>();
        Make("Particle", crate.transform, false);
        waypoint = Make("Waypoint");
        waypoint.transform.position = new Vector3(10, 0, 10);
        pedestrian = Make("Pedestrian");
        pedestrian.AddComponent<Rigidbody>();
        pedestrian.AddComponent<Animator>();
        // When its delegates are set, TSTrafficAI steers from the origin toward (10, 0, 10):
        // atan2(10, 10) is 45 degrees, so steering is the full 1.
        pedestrian.AddComponent<TSTrafficAI>().target = waypoint.transform;
        pedestrian.AddComponent<PedestrianController>();
        coin = Make("Coin");
        RotateAroundSelf spin = coin.AddComponent<RotateAroundSelf>();
        spin.dir = new Vector3(0, 1, 0);
        spin.speed = 2;
        parkedCar = Make("ParkedCar");
        wheelRotate wheels = parkedCar.AddComponent<wheelRotate>();
        wheels.Wheels = new Transform[4];
        // Four wheels, made as children 0 to 3 of the parked car.
        for (int i = 0; i < 4; i++) wheels.Wheels[i] = Make("Wheel" + i, parkedCar.transform).transform;
        antiRoll = Make("TrafficCar");
        TSAntiRollBar bar = antiRoll.AddComponent<TSAntiRollBar>();
        bar.wheel1 = Make<TSSimpleCar_Wheel>("WheelLeft", antiRoll.transform);
        bar.wheel2 = Make<TSSimpleCar_Wheel>("WheelRight", antiRoll.transform);
        // Made before the three kick cars so that each tsad script gets the same button; Ui leaves
        // it hidden.
        quest.KickVehicle = Ui<Button>("KickVehicle");
        kickCar = Kickable("KickCar");
        tsad kick = kickCar.AddComponent<tsad>();
        kick.GameManager = gameManager;
        kick.KickVehicle = quest.KickVehicle;
        kickCar1 = Kickable("KickCar1");
        tsad1 kick1 = kickCar1.AddComponent<tsad1>();
        kick1.GameManager = gameManager;
        kick1.KickVehicle = quest.KickVehicle;
        kickCar2 = Kickable("KickCar2");
        tsad2 kick2 = kickCar2.AddComponent<tsad2>();
        kick2.GameManager = gameManager;
        kick2.KickVehicle = quest.KickVehicle;
        water = Make<BoxCollider>("Water").gameObject;
        water.tag = "Water";

        // The quest triggers, one for each kind.
        door = Trigger("DoorTrigger", t => t.DoorOpen = true);
        door.gameObject.AddComponent<ParticleSystem>();
        pillow = Trigger("PillowTrigger", t => t.PickPillow = true);
        // The pillow trigger is made at the root and then moved under Pillow.
        pillow.transform.parent = Make("Pillow").transform;
        carIn = Trigger("CarInTrigger", t => t.CarIN = true);
        parking = Trigger("ParkingTrigger", t => t.Parking = true);
        race = Trigger("RaceFinish", t => t.Race = true);
        checkPoint = Trigger("CheckPoint", t => t.CheckPoint = true);
        fireCold = Trigger("FireTrigger", t => t.FireCold = true);
        fillCylinder = Trigger("FillTrigger", t => t.FillCylendar = true);

        // Runs after every explicit assignment so that only fields still null get filled; run
        // earlier, the assignments above would replace the objects it made.
        Placeholders(quest);
        Placeholders(forms);
        // The buttons and panel that the scripts only hide, or show only after a first change.
        foreach (Component shown in new Component[] { forms.board_in, forms.TruckIn, quest.panel, quest.runfa }) shown.gameObject.SetActive(true);
    }

    /// <summary>
    /// A contact, as physics reports it: each of the two gets OnTriggerEnter with the other's
    /// collider.
    /// </summary>
    public static void Touch(GameObject a, GameObject b)
    {
        // Each side gets the other's collider; GetComponent gives null for an object without one,
        // and hero and successPoint both carry a BoxCollider.
        a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
        b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // The parent is set first and the local position zeroed after, so a child sits on its
        // parent's origin and a root object sits at the world origin.
        go.transform.parent = parent;
        go.transform.localPosition = default;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the added component, not the object; callers use .gameObject when they need the
    /// object.
    /// </summary>
    static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// UI objects default to hidden and to having no parent.
    /// </summary>
    static T Ui<T>(string name, bool active = false) where T : Component, new() => Make<T>(name, null, active);

    static Image Panel(string name)
    {
        // Each panel gets a Text child, which Program reads through GetComponentInChildren<Text>.
        Image panel = Ui<Image>(name);
        Make<Text>("Text", panel.transform);
        return panel;
    }

    // A form of the player: its model with an animator, an attack point and its controls.
    GameObject Form(string name, bool active, string effect = null)
    {
        GameObject form = Make(name, null, active);
        // The optional effect child is made first, so it takes child index 0.
        if (effect != null) Make(effect, form.transform, false);
        form.AddComponent<BoxCollider>();
        form.AddComponent<PlayerInputControllerC>();
        AttackTriggerC attack = form.AddComponent<AttackTriggerC>();
        // Model carries the Animator on which QuestProgress sets the celebrate trigger.
        attack.mainModel = Make<Animator>("Model", form.transform).gameObject;
        attack.attackPoint = Make("AttackPoint", form.transform).transform;
        return form;
    }

    // A zone whose first child holds the named children, those at the hidden indices switched off.
    static GameObject Zone(string name, string group, string[] children, params int[] hidden)
    {
        GameObject zone = Make(name);
        Transform first = Make(group, zone.transform).transform;
        // A child is shown unless its index appears in hidden; Array.IndexOf gives -1 when the
        // index is absent.
        for (int i = 0; i < children.Length; i++) Make(children[i], first, Array.IndexOf(hidden, i) < 0);
        return zone;
    }

    GameObject Racer(string name, params string[] children)
    {
        // Reads quest.zone4enemies, so this is an instance method and works only after that field
        // is set.
        GameObject racer = Make(name, quest.zone4enemies.transform);
        racer.AddComponent<BoxCollider>();
        racer.AddComponent<TransLate>();
        Make<Animator>(children[0], racer.transform);
        // Only the first two names are used: the first gets an Animator and the second starts
        // hidden; any further names are ignored.
        if (children.Length > 1) Make(children[1], racer.transform, false);
        return racer;
    }

    GameObject Follower(string name)
    {
        GameObject follower = Make(name, null, false);
        // Needs hero to be set already.
        follower.AddComponent<AIfriendC>().master = hero.transform;
        return follower;
    }

    // A car or bike to be copied or moved in: its body and its seat (child 1).
    static GameObject Vehicle(string name, bool active)
    {
        GameObject vehicle = Make(name, null, active);
        Make("Body", vehicle.transform);
        Make("Seat", vehicle.transform);
        return vehicle;
    }

    // What is left behind on getting out: it falls once switched on.
    static GameObject Dummy(string name)
    {
        GameObject dummy = Make(name, null, false);
        dummy.AddComponent<BoxCollider>().enabled = false;
        dummy.AddComponent<Rigidbody>().useGravity = false;
        return dummy;
    }

    // A vehicle to kick: its second child shows once it is launched.
    static GameObject Kickable(string name)
    {
        GameObject vehicle = Vehicle(name, true);
        // Child 1 is the Seat that Vehicle made.
        vehicle.transform.GetChild(1).gameObject.SetActive(false);
        vehicle.AddComponent<BoxCollider>();
        vehicle.AddComponent<MapMarker>();
        return vehicle;
    }

    static trigger Trigger(string name, Action<trigger> kind)
    {
        trigger t = Make<trigger>(name);
        t.gameObject.AddComponent<BoxCollider>();
        kind(t);
        return t;
    }

    // Every object or component field still empty gets a blank one; pop-ups and buttons start hidden.
    static void Placeholders(Component owner)
    {
        // Reads the public fields of the owner's runtime type; fields already set are skipped, and
        // so are value-type fields, which box to non-null.
        foreach (FieldInfo field in owner.GetType().GetFields())
        {
            if (field.GetValue(owner) != null) continue;
            // Only fields typed GameObject or Component are filled; arrays, strings and other
            // types are left alone.
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(owner, Make(field.Name));
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                // Image and Button fields get an inactive object, every other component type an
                // active one.
                GameObject go = Make(field.Name, null, !(field.FieldType == typeof(Image) || field.FieldType == typeof(Button)));
                MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType);
                // A Transform is not added but taken from the new object, which already has one;
                // other types go through AddComponent<T>, called by reflection.
                field.SetValue(owner, field.FieldType == typeof(Transform) ? go.transform : add.Invoke(go, null));
            }
        }
    }
}
