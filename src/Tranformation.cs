/*
 * Switches the controlled character between walking, driving a nearby vehicle, driving one of
 * three prebuilt coloured cars, riding a bike, and the spider and Truck forms, by turning
 * GameObjects, joysticks, cameras and UI buttons on and off. The showDriveButton methods store the
 * nearby object in vehicle or bike; the matching enter method reads it, and the exit method puts
 * the walker back beside what was driven, sometimes leaving a dummy in its place. driving,
 * its_car, dynamic_car and dynamic_bike carry the current mode, and Update re-applies button
 * visibility from them and from which form is active, every frame. The waterboard coroutines swap
 * forms behind a particle effect, retargeting the shared camera and the minimap.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class Tranformation : MonoBehaviour
{
    /// <summary>
    /// Hidden on entering any vehicle and by Update while driving; shown again by every exit
    /// method.
    /// </summary>
    public GameObject btn_laser;
    public Canvas bike_canvas;

    // bike
    public GameObject dummy_obj, bike_prefeb, bike_dummy;
    public Camera bike_cam;

    public GameObject in_colliders, out_colliders;

    /// <summary>
    /// board_in starts the switch to spider, board_out the switch back, TruckIn the switch to
    /// Truck; each is hidden while its switch runs and shown again at its end.
    /// </summary>
    public Image board_in, board_out, TruckIn, bike_in_btn, bike_out_btn;
    public GameObject board;
    /// <summary>
    /// Set true in waterboard_in and false in watr_b_out.
    /// </summary>
    public bool board_status;
    public Image Fly, Walk, Drive, Drive_its, WalkFromDrive, WalkFromDrive_its;

    public Canvas flyingCtrlCanvas;

    public GameObject yellowpref, whitepref, redpref;

    /// <summary>
    /// The three prebuilt cars below are reused rather than instantiated: drive_its_car moves one
    /// into place and getOutOfVehicle_its parks it far away.
    /// </summary>
    [Space]
    public GameObject yellow_car;
    [Space]
    public GameObject white_car;
    [Space]
    public GameObject red_car;

    /// <summary>
    /// Spawned by getOutOfVehicle_its at the parked car's spot, chosen by the same colour test as
    /// setin_its_vehicle.
    /// </summary>
    public GameObject yellowdummy, whitedummy, reddummy;

    public bool flying;

    public GameObject MainControl, rccCanvas;

    public GameObject[] flyingRobo;

    public GameObject[] Cameras;
    public GameObject drivingCam;

    public Vector3 Offset = new Vector3(0f, 5f, 0f);

    /// <summary>
    /// particle is the active player's "par" child taken once in Start, shown during each timed
    /// form swap; vehicle is set by either showDriveButton method, so the later call wins.
    /// </summary>
    GameObject particle, vehicle;
    /// <summary>
    /// True from any enter method until the matching exit; Update reads it to keep buttons hidden.
    /// </summary>
    public bool driving;
    /// <summary>
    /// bike is the scene bike offered by show_bikeDriveButton and destroyed in bikein; dynamic_bike
    /// is the instance ridden until bikeout destroys it.
    /// </summary>
    GameObject bike, dynamic_bike;
    /// <summary>
    /// Found on the vehicle in sitInVehicle and hidden by every exit method.
    /// </summary>
    GameObject arrow;

    /// <summary>
    /// One of yellow_car, white_car or red_car, picked in drive_its_car and read again on exit.
    /// </summary>
    GameObject dynamic_car;
    public bool on_board_touch_status;
    /// <summary>
    /// True from setin_its_vehicle until getOutOfVehicle_its.
    /// </summary>
    public bool its_car;
    public bool swim;
    QuestManager qms;
    /// <summary>
    /// Cached once in Start; Update compares against this copy.
    /// </summary>
    public int questid;

    // Use this for initialization
    void Start()
    {
        // Looked up anywhere in the scene; used here for the quest id and minimap, while
        // sitInVehicle reads the QuestManager on this object.
        qms = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        swim = false;
        its_car = false;
        on_board_touch_status = false;
        board_status = false;
        // The active player at start must have a direct child named "par", or Find returns null
        // and this line throws.
        particle = GetComponent<dogsactive>().getActivePlayer().transform.Find("par").gameObject;
        board_out.gameObject.SetActive(false);
        Walk.gameObject.SetActive(false);
        Fly.gameObject.SetActive(true);
        questid = qms.getQuestID();
    }

    // Update is called once per frame
    void Update()
    {
        // In quests 0, 1 and 5 the board and truck buttons stay hidden while germanshepherds is
        // active.
        if (GetComponent<dogsactive>().germanshepherds.activeSelf)
        {

            if ((questid == 0) || (questid == 1) || (questid == 5))
            {

                board_in.gameObject.SetActive(false);
                TruckIn.gameObject.SetActive(false);
            }
            GetComponent<dogsactive>().cfpp.GetComponent<TouchController>().touchZones[2].Hide();    //deactivate  loot button
        }

        // If germanshepherds and Truck are both active, the hide above runs first and this Show
        // wins for the frame.
        if (GetComponent<dogsactive>().Truck.activeSelf || GetComponent<dogsactive>().spider.activeSelf)
        {
            GetComponent<dogsactive>().cfpp.GetComponent<TouchController>().touchZones[2].Show();    //activate loot button

        }

        // Together with the next check, Arrow_joystick follows Truck's active state every frame.
        if (!GetComponent<dogsactive>().Truck.activeSelf)
        {
            GetComponent<dogsactive>().Arrow_joystick.SetActive(false);
        }

        if (GetComponent<dogsactive>().Truck.activeSelf)
        {
            GetComponent<dogsactive>().Arrow_joystick.SetActive(true);
        }

        // Re-hides these buttons every frame while driving, overriding anything that shows them
        // meanwhile.
        if (driving && dynamic_car)
        {
            btn_laser.gameObject.SetActive(false);
            board_in.gameObject.SetActive(false);
        }
        // Matches a plain vehicle: its_car false and no bike instance. While riding, dynamic_bike
        // is set, so this block is skipped.
        if (driving && !its_car && !dynamic_bike)
        {
            btn_laser.gameObject.SetActive(false);
            board_in.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Needs vehicle set by showDriveButton. Hides the walker, its joystick and camera, frees the
    /// vehicle's Rigidbody, sets the quest arrow and points drivingCam at the vehicle.
    /// </summary>
    public void sitInVehicle()
    {

        GetComponent<dogsactive>().getActivePlayer().SetActive(false);
        GetComponent<dogsactive>().getActiveJoystick().SetActive(false);
        GetComponent<dogsactive>().getActiveCamera().SetActive(false);
        WalkFromDrive.gameObject.SetActive(true);
        WalkFromDrive_its.gameObject.SetActive(false);
        Drive.gameObject.SetActive(false);
        board_in.gameObject.SetActive(false);

        rccCanvas.gameObject.SetActive(true);
        // Clearing constraints lets physics move the vehicle.
        vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        // Pointer is optional: if the child is missing, Find returns null, the throw is caught and
        // printed, and entering continues.
        try
        {
            GameObject pointer = vehicle.transform.Find("Pointer").gameObject;
            pointer.SetActive(false);
        }
        catch (Exception e)
        {
            print(e);
        }

        // Unless this is the last quest, the vehicle needs an ArrowObject child; otherwise arrow
        // keeps whatever an earlier entry found.
        if (!GetComponent<QuestManager>().lastQuest)
        {
            arrow = vehicle.transform.Find("ArrowObject").gameObject;
            if (GetComponent<QuestManager>().TargetPoint && arrow)
            {
                arrow.gameObject.SetActive(true);
                arrow.GetComponent<arrow>().target = GetComponent<QuestManager>().TargetPoint.transform;
            }
        }
        // In a car mission the arrow is shown at once and, half a second later, changeArrowDelay
        // swaps its target from TargetPoint to successTargetPoint.
        if (GetComponent<QuestManager>().carMission && arrow)
        {
            print("change car arrow");
            arrow.gameObject.SetActive(true);
            StartCoroutine(changeArrowDelay(GetComponent<QuestManager>().successTargetPoint.transform));
        }

        Walk.gameObject.SetActive(false);
        Fly.gameObject.SetActive(false);
        drivingCam.GetComponent<VehicleCamera>().target = vehicle.transform;
        drivingCam.gameObject.SetActive(true);
        MainControl.SetActive(false);
        driving = true;
    }

    /// <summary>
    /// Leaves the prebuilt car: shows germanshepherds directly, puts the walker at the car plus 5
    /// on x and z, keeping its own height; a car at (10, 0, 20) gives (15, y, 25).
    /// </summary>
    public void getOutOfVehicle_its()
    {
        btn_laser.gameObject.SetActive(true);
        GetComponent<flying>().btn_flyin.gameObject.SetActive(true);
        its_car = false;

        driving = false;
        GetComponent<dogsactive>().germanshepherds.SetActive(true);
        GetComponent<dogsactive>().getActiveJoystick().SetActive(true);
        GetComponent<dogsactive>().getActiveCamera().SetActive(true);
        rccCanvas.gameObject.SetActive(false);
        if (arrow)
        {
            arrow.gameObject.SetActive(false);
        }
        if (dynamic_car)
        {
            GetComponent<dogsactive>().getActivePlayer().transform.position =
            new Vector3(dynamic_car.transform.position.x + 5, GetComponent<dogsactive>().getActivePlayer().transform.position.y, dynamic_car.transform.position.z + 5);
        }
        // Case-insensitive, tested in order yellow, white, red, so a name holding both "yellow"
        // and "red" spawns the yellow dummy.
        if (Regex.IsMatch(vehicle.transform.name, "yellow", RegexOptions.IgnoreCase))
        {
            // dynamic_car must be set by drive_its_car; its child at index 1 supplies the dummy's
            // rotation.
            dummy_obj = Instantiate(yellowdummy, dynamic_car.transform.position, dynamic_car.transform.GetChild(1).transform.rotation); //spawn robot car   
            // The dummy gets its collider and gravity enabled, so physics acts on it.
            dummy_obj.GetComponent<BoxCollider>().enabled = true;
            dummy_obj.GetComponent<Rigidbody>().useGravity = true;
        }
        else if (Regex.IsMatch(vehicle.transform.name, "white", RegexOptions.IgnoreCase))
        {
            dummy_obj = Instantiate(whitedummy, dynamic_car.transform.position, dynamic_car.transform.GetChild(1).transform.rotation); //spawn robot car   
            dummy_obj.GetComponent<BoxCollider>().enabled = true;
            dummy_obj.GetComponent<Rigidbody>().useGravity = true;
        }
        else if (Regex.IsMatch(vehicle.transform.name, "red", RegexOptions.IgnoreCase))
        {
            dummy_obj = Instantiate(reddummy, dynamic_car.transform.position, dynamic_car.transform.GetChild(1).transform.rotation); //spawn robot car   
            dummy_obj.GetComponent<BoxCollider>().enabled = true;
            dummy_obj.GetComponent<Rigidbody>().useGravity = true;
        }
        // Parking the car at (500, -15, 500) keeps it active, and drive_its_car can move it back
        // on the next entry.
        dynamic_car.transform.position = new Vector3(500, -15, 500);
        board_in.gameObject.SetActive(true);
        Fly.gameObject.SetActive(true);
        WalkFromDrive.gameObject.SetActive(false);
        WalkFromDrive_its.gameObject.SetActive(false);
        Drive.gameObject.SetActive(false);
        drivingCam.gameObject.SetActive(false);
        MainControl.SetActive(true);
    }

    /// <summary>
    /// Leaves a plain vehicle: the walker lands at the vehicle plus 6 on x and 1 on z, keeping its
    /// height; a vehicle at (10, 2, 20) gives (16, y, 21).
    /// </summary>
    public void getOutOfVehicle()
    {
        board_in.gameObject.SetActive(true);
        GetComponent<flying>().btn_flyin.gameObject.SetActive(true);
        driving = false;
        GetComponent<dogsactive>().getActivePlayer().SetActive(true);
        GetComponent<dogsactive>().getActiveJoystick().SetActive(true);
        GetComponent<dogsactive>().getActiveCamera().SetActive(true);
        btn_laser.gameObject.SetActive(true);
        if (arrow)
        {
            arrow.gameObject.SetActive(false);
        }
        if (vehicle)
        {
            GetComponent<dogsactive>().getActivePlayer().transform.position = new Vector3(vehicle.transform.position.x + 6, GetComponent<dogsactive>().getActivePlayer().transform.position.y, vehicle.transform.position.z + 1);
        }
        Walk.gameObject.SetActive(false);
        Fly.gameObject.SetActive(true);
        rccCanvas.gameObject.SetActive(false);
        WalkFromDrive.gameObject.SetActive(false);
        WalkFromDrive_its.gameObject.SetActive(false);
        Drive.gameObject.SetActive(false);
        drivingCam.gameObject.SetActive(false);
        MainControl.SetActive(true);
    }

    /// <summary>
    /// gameplay.count picks the flyingRobo entry; its CamRot child turns on after 2 seconds and off
    /// after 2 more.
    /// </summary>
    IEnumerator successCam()
    {
        GameObject rotcam = flyingRobo[gameplay.count].transform.Find("CamRot").gameObject;
        yield return new WaitForSeconds(2f);
        rotcam.SetActive(true);
        yield return new WaitForSeconds(2f);
        rotcam.SetActive(false);
    }

    /// <summary>
    /// The target is read from arrow when the wait ends, half a second after sitInVehicle set
    /// TargetPoint.
    /// </summary>
    IEnumerator changeArrowDelay(Transform newTarget)
    {
        yield return new WaitForSeconds(0.5f);
        arrow.GetComponent<arrow>().target = newTarget;
    }

    /// <summary>
    /// Only stores the vehicle and offers the enter button; sitInVehicle does the entering.
    /// </summary>
    public void showDriveButton(GameObject vehicle)
    {
        //show the driver button
        this.vehicle = vehicle;
        Drive.gameObject.SetActive(true);
        WalkFromDrive.gameObject.SetActive(false);

    }

    /// <summary>
    /// Shares the vehicle field with showDriveButton, so setin_its_vehicle uses whichever was
    /// called last.
    /// </summary>
    public void showDriveButton_its(GameObject vehicle)
    {

        //show the driver button
        this.vehicle = vehicle;
        Drive_its.gameObject.SetActive(true);
        WalkFromDrive.gameObject.SetActive(false);

    }

    /// <summary>
    /// Stores into bike, which bikein reads; hides the exit button so only entering is offered.
    /// </summary>
    public void show_bikeDriveButton(GameObject vehicle)
    {
        //show the driver  button
        bike = vehicle;
        bike_in_btn.gameObject.SetActive(true);
        WalkFromDrive.gameObject.SetActive(false);
        bike_out_btn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the walker, its joystick and camera, then hands the colour found in vehicle's name to
    /// drive_its_car; the order yellow, white, red matches getOutOfVehicle_its.
    /// </summary>
    public void setin_its_vehicle()
    {
        its_car = true;
        GetComponent<dogsactive>().getActivePlayer().SetActive(false);
        GetComponent<dogsactive>().getActiveJoystick().SetActive(false);
        GetComponent<dogsactive>().getActiveCamera().SetActive(false);
        WalkFromDrive_its.gameObject.SetActive(true);
        Drive_its.gameObject.SetActive(false);
        board_in.gameObject.SetActive(false);

        if (Regex.IsMatch(vehicle.transform.name, "yellow", RegexOptions.IgnoreCase))
        {

            drive_its_car("yellow");
        }
        else if (Regex.IsMatch(vehicle.transform.name, "white", RegexOptions.IgnoreCase))
        {

            drive_its_car("white");
        }
        else if (Regex.IsMatch(vehicle.transform.name, "red", RegexOptions.IgnoreCase))
        {


            drive_its_car("red");
        }
    }


    #region driveItsCar
    /// <summary>
    /// Handles all three colours. The prebuilt car takes the nearby vehicle's position and
    /// rotation, and the nearby vehicle is moved to (0, 0, 50).
    /// </summary>
    void drive_its_car(string car)
    {
        // Exact lowercase strings, as passed by setin_its_vehicle.
        if (car == "yellow")
        {
            dynamic_car = yellow_car;
            dynamic_car.transform.position = vehicle.transform.position;
            dynamic_car.transform.rotation = vehicle.transform.rotation;
        }
        else if (car == "red")
        {
            dynamic_car = red_car;
            dynamic_car.transform.position = vehicle.transform.position;
            dynamic_car.transform.rotation = vehicle.transform.rotation;

        }
        else if (car == "white")
        {
            dynamic_car = white_car;
            dynamic_car.transform.position = vehicle.transform.position;
            dynamic_car.transform.rotation = vehicle.transform.rotation;

        }

        // The tag is not reset on exit.
        dynamic_car.tag = "Player";

        // GetComponentInChildren returns only the first Renderer found, so only that one is
        // toggled around the move.
        vehicle.GetComponentInChildren<Renderer>().enabled = false;
        vehicle.transform.position = new Vector3(0, 0, 50);
        vehicle.GetComponentInChildren<Renderer>().enabled = true;
        Walk.gameObject.SetActive(false);
        Fly.gameObject.SetActive(false);
        rccCanvas.gameObject.SetActive(true);

        // The camera follows the prebuilt car, not the vehicle just moved away.
        drivingCam.GetComponent<VehicleCamera>().target = dynamic_car.transform;
        drivingCam.SetActive(true);
        dynamic_car.gameObject.SetActive(true);
        MainControl.SetActive(false);
        driving = true;
    }
    #endregion

    /// <summary>
    /// Hiding board_in first keeps it from being pressed again during the 4-second swap.
    /// </summary>
    public void watr_b_in()
    {
        board_in.gameObject.SetActive(false);
        StartCoroutine(waterboard_in());
    }
    /// <summary>
    /// Turns the current form into spider: buttons and minimap change at once; after 2 seconds
    /// spider takes the active player's spot and other forms go off; 2 seconds later board_out and
    /// TruckIn return.
    /// </summary>
    public IEnumerator waterboard_in()
    {
        GetComponent<flying>().btn_flyin.gameObject.SetActive(false);

        //deactivate  loot button
        GetComponent<dogsactive>().cfpp.GetComponent<TouchController>().touchZones[2].Hide();

        //activate attackbuttons
        GetComponent<dogsactive>().cfpp.GetComponent<TouchController>().touchZones[0].Show();
        GetComponent<dogsactive>().cfpp.GetComponent<TouchController>().touchZones[3].Show();
        board_status = true;

        // The particle covers the 2-second wait before the forms swap.
        particle.SetActive(true);


        if (GetComponent<dogsactive>().germanshepherds.activeSelf)
        {
            GetComponent<dogsactive>().getActivePlayer().GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetTrigger("stretch");

        }
        qms.minimap.GetComponent<MapCanvasController>().playerTransform = GetComponent<dogsactive>().spider.transform;


        yield return new WaitForSeconds(2);

        // The position is read before germanshepherds or Truck is turned off below.
        GetComponent<dogsactive>().spider.transform.position = GetComponent<dogsactive>().getActivePlayer().transform.position;

        if (GetComponent<dogsactive>().germanshepherds.activeSelf)
        {
            GetComponent<dogsactive>().germanshepherds.SetActive(false);
            GetComponent<dogsactive>().joysticks.SetActive(false);

        }

        if (GetComponent<dogsactive>().Truck.activeSelf)
        {
            GetComponent<dogsactive>().Truck.SetActive(false); // deactivate main player

        }
        GetComponent<dogsactive>().spider.SetActive(true); // activate main player

        GetComponent<dogsactive>().spider_joystick.SetActive(true); // activate joystick

        // Spider's camera framing: distance 5.5, height 1.6, angle 20, closer than the 10, 3 and
        // 24 used for germanshepherds.
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().target = GetComponent<dogsactive>().spider.transform;
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().distance = 5.5f;
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().height = 1.6f;
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().Angle = 20;
        particle.SetActive(false);
        yield return new WaitForSeconds(2);
        board_out.gameObject.SetActive(true);
        TruckIn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Spider's first child is shown for the swap and hidden again at the end of waterboard_out.
    /// </summary>
    public void watr_b_out()
    {
        GetComponent<dogsactive>().spider.transform.GetChild(0).gameObject.SetActive(true);
        board_status = false;
        board_out.gameObject.SetActive(false);
        StartCoroutine(waterboard_out());
    }
    /// <summary>
    /// Back to germanshepherds: after 2 seconds it takes the active player's spot, spider and Truck
    /// go off, camera and minimap follow it, attack and loot zones show; 2 seconds later board_in
    /// and TruckIn return.
    /// </summary>
    public IEnumerator waterboard_out()
    {
        GetComponent<dogsactive>().cfpp.SetActive(true);
        particle.SetActive(true);
        yield return new WaitForSeconds(2);
        GetComponent<dogsactive>().germanshepherds.transform.position = GetComponent<dogsactive>().getActivePlayer().transform.position;
        if (GetComponent<dogsactive>().spider.activeSelf)
        {

            GetComponent<dogsactive>().spider.SetActive(false); // deactivate main player2

            GetComponent<dogsactive>().spider_joystick.SetActive(false); // deactivate joystick

        }


        if (GetComponent<dogsactive>().Truck.activeSelf)
        {
            GetComponent<dogsactive>().Truck.SetActive(false); // deactivate main player

        }
        GetComponent<dogsactive>().germanshepherds.SetActive(true); // activate main player

        GetComponent<dogsactive>().joysticks.SetActive(true); // activate joystick

        // Unlike waterboard_in, the minimap switches only after the 2-second wait.
        qms.minimap.GetComponent<MapCanvasController>().playerTransform = GetComponent<dogsactive>().germanshepherds.transform;



        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().target = GetComponent<dogsactive>().germanshepherds.transform;
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().distance = 10f;
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().height = 3f;
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().Angle = 24;
        particle.SetActive(false);
        GetComponent<dogsactive>().spider.transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<dogsactive>().cfpp.GetComponent<TouchController>().touchZones[0].Show();
        GetComponent<dogsactive>().cfpp.GetComponent<TouchController>().touchZones[2].Show();    //activate loot button
        GetComponent<dogsactive>().cfpp.GetComponent<TouchController>().touchZones[3].Show();
        yield return new WaitForSeconds(2);
        board_in.gameObject.SetActive(true);
        TruckIn.gameObject.SetActive(true);
    }

    //============================================================================ for truck===============================================
    public void watr_b_in1()
    {
        // Hidden first so the truck switch cannot be started twice.
        TruckIn.gameObject.SetActive(false);
        StartCoroutine(waterboard_in1());
    }


    /// <summary>
    /// Turns germanshepherds or spider into Truck; if germanshepherds is not active, spider is
    /// assumed to be the form being left.
    /// </summary>
    public IEnumerator waterboard_in1()
    {
        GetComponent<flying>().btn_flyin.gameObject.SetActive(false);

        particle.SetActive(true);
        // The minimap follows Truck before Truck is active.
        qms.minimap.GetComponent<MapCanvasController>().playerTransform = GetComponent<dogsactive>().Truck.transform;

        yield return new WaitForSeconds(2);

        GetComponent<dogsactive>().Truck.transform.position = GetComponent<dogsactive>().getActivePlayer().transform.position;

        if (GetComponent<dogsactive>().germanshepherds.activeSelf)
        {
            GetComponent<dogsactive>().germanshepherds.SetActive(false);
            GetComponent<dogsactive>().joysticks.SetActive(false);

        }
        else

        {

            GetComponent<dogsactive>().spider.SetActive(false); // deactivate main player

            GetComponent<dogsactive>().spider_joystick.SetActive(false); // deactivate joystick
        }

        // Truck framing: distance 5.4, height 1.7, angle 14; the camera is retargeted 0.4 seconds
        // before Truck appears.
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().target = GetComponent<dogsactive>().Truck.transform;
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().distance = 5.4f;
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().height = 1.7f;
        GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().Angle = 14;

        yield return new WaitForSeconds(.4f);
        GetComponent<dogsactive>().Truck.SetActive(true); // activate truck
        GetComponent<dogsactive>().Arrow_joystick.SetActive(true);
        particle.SetActive(false);
        yield return new WaitForSeconds(2);
        // Both board buttons return, since each board coroutine turns Truck off before showing its
        // own form.
        board_in.gameObject.SetActive(true);
        board_out.gameObject.SetActive(true);
    }


    //==========================================Bike ==========================

    /// <summary>
    /// Gets on the bike shown by show_bikeDriveButton: a bike is made from bike_prefeb in its
    /// place, the bike shown is taken out of play, and bike_cam follows the new one.
    /// </summary>
    public void bikein()
    {
        btn_laser.gameObject.SetActive(false);
        GetComponent<flying>().btn_flyin.gameObject.SetActive(false);
        GetComponent<dogsactive>().getActivePlayer().SetActive(false);
        GetComponent<dogsactive>().getActiveJoystick().SetActive(false);
        GetComponent<dogsactive>().getActiveCamera().SetActive(false);
        // bike's position and rotation are read before Destroy; afterwards bike is gone, so riding
        // again needs a new show_bikeDriveButton call.
        dynamic_bike = Instantiate(bike_prefeb, bike.transform.position, bike.transform.rotation);
        Destroy(bike);
        bike_cam.GetComponent<VehicleCamera>().target = dynamic_bike.transform;
        bike_cam.gameObject.SetActive(true);
        bike_canvas.gameObject.SetActive(true);
        bike_in_btn.gameObject.SetActive(false);
        bike_out_btn.gameObject.SetActive(true);
        MainControl.SetActive(false);
        driving = true;
    }

    /// <summary>
    /// Leaves the bike: the walker lands at the bike plus 5 on x and z, using the bike's height; a
    /// bike at (3, 1, 4) gives (8, 1, 9).
    /// </summary>
    public void bikeout()
    {
        btn_laser.gameObject.SetActive(true);
        GetComponent<flying>().btn_flyin.gameObject.SetActive(true);
        driving = false;
        GetComponent<dogsactive>().getActivePlayer().SetActive(true);
        GetComponent<dogsactive>().getActiveJoystick().SetActive(true);
        GetComponent<dogsactive>().getActiveCamera().SetActive(true);
        if (arrow)
        {
            arrow.gameObject.SetActive(false);
        }

        if (dynamic_bike)
        {
            GetComponent<dogsactive>().getActivePlayer().transform.position =
            new Vector3(dynamic_bike.transform.position.x + 5, dynamic_bike.transform.position.y, dynamic_bike.transform.position.z + 5);
        }
        // The dummy takes its rotation from child index 1, so the bike prefab needs at least two
        // children.
        dummy_obj = Instantiate(bike_dummy, dynamic_bike.transform.position, dynamic_bike.transform.GetChild(1).transform.rotation);
        dummy_obj.GetComponent<BoxCollider>().enabled = true;
        dummy_obj.GetComponent<Rigidbody>().useGravity = true;
        // SetActive takes effect at once, while Destroy removes the object after the current
        // frame.
        dynamic_bike.SetActive(false);

        Destroy(dynamic_bike.gameObject);

        bike_canvas.gameObject.SetActive(false);
        WalkFromDrive.gameObject.SetActive(false);
        Drive.gameObject.SetActive(false);
        bike_out_btn.gameObject.SetActive(false);
        bike_cam.gameObject.SetActive(false);
        MainControl.SetActive(true);
    }
    /// <summary>
    /// Hides every enter and exit button but leaves vehicle and bike stored.
    /// </summary>
    public void hideDriveButton()
    {
        Drive.gameObject.SetActive(false);
        WalkFromDrive.gameObject.SetActive(false);
        Drive_its.gameObject.SetActive(false);
        bike_in_btn.gameObject.SetActive(false);
        bike_out_btn.gameObject.SetActive(false);
    }
    public void spawnWalkerAtPoint(Vector3 pos) //when walking from driving second time
    {
        GetComponent<dogsactive>().getActivePlayer().transform.position = pos;
    }

    public void duyoff()
    {
        StartCoroutine(dummyoff());

    }

    /// <summary>
    /// Only the latest dummy_obj is handled, since each exit overwrites it; gravity comes on after
    /// 2 seconds and the dummy is destroyed 5 seconds later, 7 seconds after the call.
    /// </summary>
    IEnumerator dummyoff()
    {
        yield return new WaitForSeconds(2);
        dummy_obj.GetComponent<Rigidbody>().useGravity = true;
        yield return new WaitForSeconds(5);
        Destroy(dummy_obj.gameObject);

    }

    public void laser()
    {
        StartCoroutine(laseron());

    }

    /// <summary>
    /// Same timeline as dummyoff: gravity after 2 seconds, destroyed after 5 more.
    /// </summary>
    IEnumerator laseron()
    {
        yield return new WaitForSeconds(2);
        dummy_obj.GetComponent<Rigidbody>().useGravity = true;
        yield return new WaitForSeconds(5);
        Destroy(dummy_obj.gameObject);
    }
}
