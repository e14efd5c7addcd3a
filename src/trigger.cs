/*
 * Runs one scene trigger whose public flags choose which quest step it performs. Start finds
 * StatusC and QuestManager and stores the current quest id. OnTriggerEnter reacts to objects
 * tagged Parking or SuccessParticle, and to Player-tagged objects according to the flags set. Most
 * of that work toggles QuestManager's objects, swaps controls or cameras, and reports progress
 * through reached("Hero1"). Several cases hand off to coroutines that wait, then report or destroy
 * the trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class trigger : MonoBehaviour
{
    StatusC stc;
    QuestManager qms;

    public bool DoorOpen;
    public bool PickPillow;
    public bool CarIN;
    public bool CheckPoint;
    public bool Parking;
    public bool Race;
    public bool FireCold;
    public bool FillCylendar;
    public int questId;
    /// <summary>
    /// Static, so one count is shared by every Race trigger in the scene.
    /// </summary>
    public static int racecount = 0;

    // Start is called before the first frame update
    void Start()
    {

        stc = FindObjectOfType(typeof(StatusC)) as StatusC;
        qms = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        questId = qms.getQuestID();
    }

    public void OnTriggerEnter(Collider other)
    {
        // A Parking-tagged object is removed on contact, and the second child of the first child
        // of zone2enemies and of zone6enemies is switched on.
        if (other.gameObject.CompareTag("Parking"))
        {
            Destroy(other.gameObject);
            print(" " + qms.zone2enemies.transform.GetChild(0));
            qms.zone2enemies.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            qms.zone6enemies.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }
        if (other.gameObject.CompareTag("SuccessParticle"))
        {
            Destroy(other.gameObject);
            qms.reached("Hero1");
        }
        // Each flag below is tested separately, so a trigger with several flags set runs all their
        // branches in this order.
        if (other.gameObject.CompareTag("Player"))
        {
            // Stopping the particles and disabling this box collider ends further trigger events
            // here. The on-foot controls are hidden while the door hints play.
            if (DoorOpen == true)
            {
                GetComponent<ParticleSystem>().Stop();
                GetComponent<BoxCollider>().enabled = false;
                print(other.gameObject);
                qms.joystick.gameObject.SetActive(false);
                qms.runfa.gameObject.SetActive(false);
                StartCoroutine(ShowDoorHints());
            }
            // Progress is reported at once, and the parent is moved one second later.
            if (PickPillow == true)
            {
                qms.reached("Hero1");
                StartCoroutine(CylenderShift());
            }
            // Hands control to the first child of zone4enemies. It enables that child's
            // RCC_CarControllerV3 and points the VehicleCamera and minimap at it. It then hides
            // the player and the on-foot controls, shows the RCC canvas, and removes this trigger.
            if (CarIN == true)
            {
                other.gameObject.GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetBool("run", false);
                qms.zone4enemies.transform.GetChild(0).GetComponent<RCC_CarControllerV3>().enabled = true;
                qms.MainCamera.GetComponent<VehicleCamera>().target = qms.zone4enemies.transform.GetChild(0).gameObject.transform;
                qms.MainCamera.GetComponent<VehicleCamera>().distance = 7.5f;
                qms.MainCamera.GetComponent<VehicleCamera>().height = 0;
                other.gameObject.SetActive(false);
                qms.zone4enemies.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
                qms.RCCCanvas.enabled = true;
                qms.minimap.GetComponent<MapCanvasController>().playerTransform = qms.zone4enemies.transform.GetChild(0).transform;
                qms.joystick.gameObject.SetActive(false);
                qms.runfa.gameObject.SetActive(false);
                Destroy(gameObject);
            }
            // Freezing every position and rotation axis keeps the entering body in place once the
            // step is reported.
            if (Parking == true)
            {
                qms.reached("Hero1");
                other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                Destroy(gameObject);
            }
            // Every Player-tagged entrant, including one named EnemyRace, raises the shared count
            // before names are checked; an EnemyRace entrant also stops and dances, whatever its
            // place.
            if (Race == true)
            {
                racecount++;
                print(racecount);
                if (other.gameObject.name == "EnemyRace")
                {
                    other.gameObject.GetComponent<TransLate>().enabled = false;
                    other.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("Dance", true);
                }
                // First arrival decides the result: EnemyRace first calls GameOver, while Hero1
                // first stops the three zone4enemies runners and reports progress.
                if (racecount == 1)
                {
                    // The run animation is stopped on the player picked by gameplay.count, whoever
                    // arrived.
                    qms.players[gameplay.count].gameObject.GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetBool("run", false);
                    if (other.gameObject.name == "EnemyRace")
                    {
                        qms.GameOver();
                    }
                    if (other.gameObject.name == "Hero1")
                    {
                        qms.zone4enemies.transform.GetChild(0).GetComponent<TransLate>().enabled = false;
                        qms.zone4enemies.transform.GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("Run", false);

                        qms.zone4enemies.transform.GetChild(1).GetComponent<TransLate>().enabled = false;
                        qms.zone4enemies.transform.GetChild(1).GetChild(0).GetComponent<Animator>().SetBool("Run", false);

                        qms.zone4enemies.transform.GetChild(2).GetComponent<TransLate>().enabled = false;
                        qms.zone4enemies.transform.GetChild(2).GetChild(0).GetComponent<Animator>().SetBool("Run", false);
                        other.gameObject.GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetBool("run", false);
                        qms.reached("Hero1");
                    }
                }
                else
                {
                    // On a later arrival, Hero1 still gets the same stop-and-report steps as a
                    // first-place Hero1.
                    if (other.gameObject.name == "Hero1")
                    {
                        qms.zone4enemies.transform.GetChild(0).GetComponent<TransLate>().enabled = false;
                        qms.zone4enemies.transform.GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("Run", false);

                        qms.zone4enemies.transform.GetChild(1).GetComponent<TransLate>().enabled = false;
                        qms.zone4enemies.transform.GetChild(1).GetChild(0).GetComponent<Animator>().SetBool("Run", false);

                        qms.zone4enemies.transform.GetChild(2).GetComponent<TransLate>().enabled = false;
                        qms.zone4enemies.transform.GetChild(2).GetChild(0).GetComponent<Animator>().SetBool("Run", false);

                        other.gameObject.GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetBool("run", false);
                        qms.reached("Hero1");
                    }
                }
            }
            // Switches on one object under each of zone4enemies and zone6enemies, then removes the
            // trigger after 0.2 seconds.
            if (CheckPoint == true)
            {
                print("check point");
                qms.zone4enemies.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
                qms.zone6enemies.transform.GetChild(1).gameObject.SetActive(true);
                StartCoroutine(WitBeforeDestroy());
            }
            // Snaps the player onto this trigger's position and rotation, shows the FireCold
            // button and hides the joystick; this trigger is not removed.
            if (FireCold == true)
            {
                other.transform.position = transform.position;
                other.transform.rotation = transform.rotation;
                qms.FireColdButton.gameObject.SetActive(true);
                // Uses the player chosen by gameplay.count, not necessarily the entering object.
                qms.players[gameplay.count].GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetBool("run", false);
                qms.joystick.gameObject.SetActive(false);
            }
            // Sets WaterFillBool and shows WaterFill's parent. It then snaps and stops the
            // entering player, hides the joystick, and reports progress five seconds later.
            if (FillCylendar == true)
            {
                qms.WaterFillBool = true;
                qms.WaterFill.transform.parent.gameObject.SetActive(true);
                other.gameObject.transform.position = gameObject.transform.position;
                other.gameObject.transform.rotation = gameObject.transform.rotation;
                other.gameObject.GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetBool("run", false);
                qms.joystick.gameObject.SetActive(false);
                StartCoroutine(WaterFillCortine());
            }
        }
    }

    IEnumerator WitBeforeDestroy()
    {
        yield return new WaitForSeconds(0.2f);
        Destroy(gameObject);
    }
    /// <summary>
    /// Shows children 0 through 6 of Level2DoorInfo one at a time, four seconds each, hiding each
    /// before the next appears. Two seconds later it reports progress and removes the trigger,
    /// about 30 seconds (7 × 4 + 2) after entry.
    /// </summary>
    IEnumerator ShowDoorHints()
    {
        qms.Level2DoorInfo.gameObject.SetActive(true);
        qms.Level2DoorInfo.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        qms.Level2DoorInfo.transform.GetChild(0).gameObject.SetActive(false);
        qms.Level2DoorInfo.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        qms.Level2DoorInfo.transform.GetChild(1).gameObject.SetActive(false);
        qms.Level2DoorInfo.transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        qms.Level2DoorInfo.transform.GetChild(2).gameObject.SetActive(false);
        qms.Level2DoorInfo.transform.GetChild(3).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        qms.Level2DoorInfo.transform.GetChild(3).gameObject.SetActive(false);
        qms.Level2DoorInfo.transform.GetChild(4).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        qms.Level2DoorInfo.transform.GetChild(4).gameObject.SetActive(false);
        qms.Level2DoorInfo.transform.GetChild(5).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        qms.Level2DoorInfo.transform.GetChild(5).gameObject.SetActive(false);
        qms.Level2DoorInfo.transform.GetChild(6).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        qms.Level2DoorInfo.transform.GetChild(6).gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        qms.reached("Hero1");
        Destroy(gameObject);
    }
    /// <summary>
    /// After one second, the parent of this trigger takes Cylender's place: it is placed under
    /// Cylender's parent and copies Cylender's position, rotation and scale. Only the trigger
    /// object itself is then destroyed.
    /// </summary>
    IEnumerator CylenderShift()
    {
        yield return new WaitForSeconds(1f);
        gameObject.transform.parent.parent = qms.Cylender.transform.parent;
        gameObject.transform.parent.position = qms.Cylender.transform.position;
        gameObject.transform.parent.rotation = qms.Cylender.transform.rotation;
        gameObject.transform.parent.localScale = qms.Cylender.transform.localScale;
        Destroy(gameObject);
    }
    /// <summary>
    /// Progress is reported five seconds after entry; this trigger stays in place.
    /// </summary>
    IEnumerator WaterFillCortine()
    {
        yield return new WaitForSeconds(5f);
        qms.reached("Hero1");
    }
}
