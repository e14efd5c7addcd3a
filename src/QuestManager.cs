/*
 * Runs a chain of numbered quests inside one scene. getQuest reads the quest from the "Quest"
 * preference, or forces quest 10 in free mode. It loads target names and counts from the Quests
 * component, turns on that zone's enemies, moves the active player, plays a cutscene and then
 * opens the info box. Gameplay code lowers the counts through reached, consumed and targetKilled,
 * and Update polls them every frame. When every count is zero, the score is saved, a celebration
 * and success box follow, the next quest number is stored and the scene reloads. Two clocks run
 * beside this: time restarts the quest through TimeUp, and the timerCount countdown ends in game
 * over once StartOk has armed B_SetHunger.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class QuestManager : MonoBehaviour {

	/// <summary>
	/// Static, so these values outlive scene reloads; questSuccessfull sets both back to 0.
	/// </summary>
	public static float I_Hunger;
	public static float I_Thirst;
	PlayerInputControllerC playerClass;
	[HeaderAttribute("GUIFunctions Variables")]
	int scorecount;
	public Image skipWindow;
	public Image pauseWindow;
	public Image infoBox;
	public Button infoBoxOk;
	public Image successBox;
	public Image gameOver;
	public Image rateBox;
	public Image questInfoPanel;
	public Image Eat;
	public Image EatBAR;
	public Image fader;
	bool showWindow;
	/// <summary>
	/// Static score, zeroed on quest success, Restart and Home.
	/// </summary>
	public static int PointScore;
	/// <summary>
	/// Result of the last Eatbar call: false once the bar has been eaten through.
	/// </summary>
	bool allowEat = true;
	public static int FireCount = 0;
	/// <summary>
	/// Eating bar fill from 0 to 1; Eatbar takes 0.2 per call and refills to 1 when it runs out.
	/// </summary>
	float eatProgress = 1f;
	[HeaderAttribute("QuestManager Variables")]
	public GameObject spider_arrow;
	public int[] PointsInLevel;
	public bool tutorial = true;
	public int questNum;
	public GameObject zone1enemies;
	public GameObject zone2enemies;
	public GameObject zone3enemies;
	public GameObject zone4enemies;
	public GameObject zone5enemies;
	public GameObject zone6enemies;
	public GameObject zone7enemies;
	public GameObject zone8enemies;
	public GameObject zone9enemies;
	public GameObject zone10enemies;
	public GameObject freeQuestenemies;
	GameObject Enemies;
	public GameObject home2;
	public GameObject mate;
	public GameObject minimap;
	public GameObject childHorse1;
	public GameObject childHorse2;
	public GameObject CFPP;
	/// <summary>
	/// Indexed by gameplay.count like players; StartOk and Revive use this array, while positioning
	/// and attacks use players.
	/// </summary>
	public GameObject[] playerList = new GameObject[3];
	public GameObject TargetPoint;
	public GameObject successTargetPoint;
	public GameObject CutSceneCam;
	GameObject player;
	public GameObject playercfpp;
	public GameObject joystick;
	public GameObject wtr;
	public GameObject parti1;
	public GameObject PointText;
	public GameObject MissText;
	public GameObject Env;
	public GameObject Pillow;
	public GameObject Cylender;
	public GameObject WaterShower;
	public GameObject DirectionLight;
	public GameObject NewCylinder;
	public Transform DeathInstant;
	public Transform[] apple;
	public GameObject[] targets;
	public GameObject[] animals = new GameObject[3];
	public GameObject[] randomObjects;
	public GameObject[] arrow;
	public GameObject[] points;
	public GameObject[] successPoints;
	public GameObject[] zonePositions;
	public GameObject[] players;
	public GameObject[] PointToTrigger;
	public GameObject[] CutsceneModel;
	public Canvas canvas;
	public Canvas RCCCanvas;
	public Image timerLabel;
	public Text timerText;
	/// <summary>
	/// Countdown in seconds shown in timerText; StartOk sets 90 for quest 1, and it is put back to
	/// 90 after it runs out.
	/// </summary>
	int timerCount = 60;
	[HideInInspector]
	public bool lastQuest;
	[HideInInspector]
	public bool carMission;
	[HideInInspector]
	public int destinations;
	/// <summary>
	/// Parallel to Amount: target[i] names what must be reached or killed, and Amount[i] says how
	/// many are still needed. getQuest replaces both.
	/// </summary>
	string[] target = new string[9];
	[HideInInspector]
	public int[] Amount = new int[12];
	private int questId;
	string questStatement = string.Empty;
	public Image gameOverPanel;
	public GameObject SpawnPosition;
	public Image Notifier;
	public Image DialogB;
	public Image panel;
	public Image Level2DoorInfo;
	public Image RacePanel;
	Vector3 pivot;
	public Image HealthPanel;


	public Image WaterFill;

	StatusC statusC;
	[HideInInspector]
	public int counter;
	CanvasScript canvasScript;
	QuestProgress qp;

	[HideInInspector]
	public bool pause;
	[HideInInspector]
	public bool celebrate;
	[HideInInspector]
	public bool death;
	[HideInInspector]
	public bool timeDeath;
	[HideInInspector]
	public bool startQuest;
	/// <summary>
	/// Y position of the last target icon placed; setPivot moves it down 87.36 per icon, and 190.13
	/// is the start.
	/// </summary>
	float pivotPoint = 190.13f;
	QuestProgress questProgress;
	/// <summary>
	/// Quest clock in ticks; TimeRoutine removes one per tick and TimeUp restarts the quest near 0.
	/// </summary>
	double time = 100;
	/// <summary>
	/// Gate that keeps only one TimeRoutine pending at a time.
	/// </summary>
	bool decreaseTime = true;
	public AudioClip successSound;
	public AudioClip failureSound;
	public EasyJoystick joystick1;
	public Transform pos;
	public Button KickVehicle;
	public Button runfa;
	public Button FireColdButton;
	public bool cutscenecomplete;
	public bool runfast;
	/// <summary>
	/// Gate that keeps only one timer coroutine pending, so timerCount drops once a second.
	/// </summary>
	bool allowTimer;
	/// <summary>
	/// Armed by StartOk; if the countdown reaches 0 while it is set, Update calls GameOver once and
	/// clears it.
	/// </summary>
	bool B_SetHunger = false;
	public bool WaterFillBool;
	public Camera UICamera;
	public Camera MainCamera;
	watchvideo wtchvid;
	JoystickEvent jse;

	public bool startok = true;
	public AudioClip CheckPointSound;
	public bool sndLevelSuccess = true;
	/// <summary>
	/// Checked by QuestSuccessRoutine; disableEnemies sets it back to true for each quest.
	/// </summary>
	private bool celebration = true;

	void Start ()
	{

		wtchvid = FindObjectOfType (typeof(watchvideo))as watchvideo;
		jse = FindObjectOfType (typeof(JoystickEvent)) as JoystickEvent;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		death = false;
		celebrate = false;
		CutSceneCam.SetActive (false);
		canvasScript = FindObjectOfType (typeof(CanvasScript))as CanvasScript;
		questProgress = FindObjectOfType (typeof(QuestProgress))as QuestProgress;
		statusC = FindObjectOfType (typeof(StatusC))as StatusC;
		qp = FindObjectOfType (typeof(QuestProgress))as QuestProgress;
		zone1enemies.SetActive (false);
		zone2enemies.SetActive (false);
		lastQuest = false;
		playerClass = FindObjectOfType (typeof(PlayerInputControllerC)) as PlayerInputControllerC;
		gameOver.gameObject.SetActive (false);
		// Only a stored value of exactly 1 selects the tutorial; otherwise the saved quest resumes
		// through setQuestID and getQuest.
		if (PlayerPrefs.GetInt ("Tutorial") == 1) {
			tutorial = true;
		} else {
			tutorial = false;
		}
		// start the quest 
		if (tutorial) {
			GetComponent<Tutorials> ().tutorialOk ();
		} else {
			setQuestID (PlayerPrefs.GetInt ("Quest"));
		}
		HideJoystick ();
		hideGUI ();
		// On the tutorial path questId still has its default 0, so the light is turned on there as
		// well.
		if(questId == 0 || questId == 1)
			DirectionLight.gameObject.SetActive (true);


	}



	/// <summary>
	/// Each AddN waits 3 seconds of scaled time and then shows one interstitial slot. Update picks
	/// one per finished quest, cycling Add1 to Add5 over quests 0 to 12; quests 13 to 15 show none.
	/// </summary>
	IEnumerator Add1()
	{
		yield return new WaitForSeconds (3);
		ConsoliAds.Instance.ShowInterstitial (6);
	}
	IEnumerator Add2()
	{
		yield return new WaitForSeconds (3);
		ConsoliAds.Instance.ShowInterstitial (7);
	}
	IEnumerator Add3()
	{
		yield return new WaitForSeconds(3);
		ConsoliAds.Instance.ShowInterstitial (8);
	}
	IEnumerator Add4()
	{
		yield return new WaitForSeconds(3);
		ConsoliAds.Instance.ShowInterstitial (9);
	}
	IEnumerator Add5()
	{
		yield return new WaitForSeconds(3);
		ConsoliAds.Instance.ShowInterstitial (10);
	}

	void Update ()
	{
		// On Android the back key toggles pause through EscapePause; other platforms handle Escape
		// inside the quest block below.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				EscapePause ();
			}
		}

		if (!startok) {
			startok = true;
		}
		// Together with the L check further down, this makes the running quest count as finished
		// in the same frame.
		if(Input.GetKeyDown(KeyCode.L)){
			counter = 0;
		}



		// timer lowers timerCount to 0 in one frame, and this check catches it on a following
		// frame. It runs before the quest block, so GameOver sets death first, and the later
		// time-out branch then skips TimeUp.
		if (timerCount == 0 && B_SetHunger == true) {
			B_SetHunger = false;
			GameOver ();
		}
		// The bar gains deltaTime/45 per frame on quest 6, so it fills in about 45 seconds;
		// elsewhere it gains deltaTime/5 and fills in about 5. Image.fillAmount clamps at 1, so
		// the exact comparison below is reached.
		if (WaterFillBool) {
			if(questId==6)
			{
				WaterFill.fillAmount += (Time.deltaTime / 45f);
			}
			else
				{
			WaterFill.fillAmount += (Time.deltaTime / 5f);
			}
			}	
		// Clearing the flag makes this fire once. On quest 6, a full bar kills the current player.
		if (WaterFill.fillAmount == 1f && WaterFillBool == true) {
			WaterFillBool = false;
			if (questId == 6) {
				
				players [gameplay.count].transform.GetComponent<StatusC> ().Death ();
			}
		}
		if (startQuest) {
			// Example: with Amount {0, 0, 3}, counter ends at 2, which is short of the length 3,
			// so no success fires this frame.
			for (int i = 0; i < Amount.Length; i++) {
				if (Amount [i] == 0) {
					counter++;
				}
			}

			// Off Android, Escape only turns pause on while fewer than two target slots are
			// finished. Otherwise it turns pause off. On Android, EscapePause handles it.
			if(Input.GetKeyDown(KeyCode.Escape) && Application.platform != RuntimePlatform.Android)
			{
				
				if(pause == false && counter<2)
				{
					pause = true;
				}
				else
				{
					pause = false;
				}
			}
			if (allowTimer) {
				if (timerCount > 0) {
					// timer lowers the count before its first yield, so the label shows the new
					// value: 90 becomes 89 on the first pass.
					StartCoroutine (timer ());
					timerText.text = timerCount.ToString ();
					allowTimer = false;
				} else {
					// Countdown reached zero: collection targets are removed, the label is hidden,
					// and, unless the player died (GameOver, as above), the quest is restarted
					// through TimeUp. The count is set back to 90 for the next attempt.
					allowTimer = false;
					GetComponent<CollectionQuest> ().removeOnTimeUp ();
					timerLabel.gameObject.SetActive (false);
					if (!death)
						TimeUp ();
					timerCount = 90;
				}
			}
			// TimeRoutine lowers time by one a tick, one run at a time; when time runs out the
			// quest restarts through TimeUp.
			if (!pause && decreaseTime) {
				// Each tick lasts questId seconds for quests above 1, otherwise 1 second. Going
				// from 100 to 1 takes 99 ticks, so about 99 seconds on quest 1 and about 495 on
				// quest 5. WaitForSeconds uses scaled time, and a paused game stops the clock.
				if (time <= 1) {
					TimeUp ();
					decreaseTime = false;
				} else {
					StartCoroutine (TimeRoutine ());
				}
			}
			// Pressing L forces success on the current quest this frame.
			if(Input.GetKeyDown(KeyCode.L))
			{
				counter=Amount.Length;
				startQuest = true;
			}
			// Each quest id has its own success check. Setting startQuest to false first stops the
			// check from firing again on the next frame while the success routine runs.
			if (questId == 0) {
				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add1());
				}

			}
			if (questId == 1) {

				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add2());
				}

			}

			if (questId == 2) {
				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add3());

				}


			}


			if (questId == 3) {
				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add4());
				}
			}

			if (questId == 4) {
				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add5());
				}
			}

			if (questId == 5) {
				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add1());
				}
			}

			if (questId == 6) {
				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add2());
				}
			}

			if (questId == 7) {
				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add3());
				}
			}
			if (questId == 8) {




				if (counter == Amount.Length) {
					startQuest = false;
					// Quests 8 and 9 also stop the countdown, so it cannot run out after success.
					timerLabel.gameObject.SetActive (false);
					allowTimer = false;
					questSuccessfull ();
					StartCoroutine (Add4());
				}
			}
			if (questId == 9) {
				if (counter == Amount.Length) {
					startQuest = false;
					allowTimer = false;
					questSuccessfull ();
					StartCoroutine (Add5());
				}
			}

			if (questId == 10) {

				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add1());
				}
			}



			//Level 2

			if (questId == 11) {

				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add2());
				}

			}
			if (questId == 12) {

				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
					StartCoroutine (Add3());
				}

			}
			if (questId == 13) {

				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
				}

			}
			if (questId == 14) {

				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();
				}

			}
			if (questId == 15) {

				if (counter == Amount.Length) {
					startQuest = false;
					questSuccessfull ();

				}

			}
			// Reset here so the next frame counts from zero; the Escape check above read this
			// frame's count.
			counter = 0;

			// Applied every frame while the quest runs, so for quests 0, 1, 3, 4 and 5 the touch
			// zones and health panel stay hidden even after showGUI shows them. Quest 2 keeps the
			// health panel visible, and quest 6 keeps it hidden.
			if (questId == 0) {
				playercfpp.GetComponent<TouchController> ().touchZones [0].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [3].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [2].Hide (true);
				HealthPanel.gameObject.SetActive (false);
			}

			if (questId == 1) {

				playercfpp.GetComponent<TouchController> ().touchZones [0].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [3].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [2].Hide (true);
				HealthPanel.gameObject.SetActive (false);

			}
			if (questId == 2) {
				HealthPanel.gameObject.SetActive (true);

			}
			if (questId == 3) {

				playercfpp.GetComponent<TouchController> ().touchZones [0].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [3].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [2].Hide (true);
				HealthPanel.gameObject.SetActive (false);

			}
			if (questId == 4) {

				playercfpp.GetComponent<TouchController> ().touchZones [0].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [3].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [2].Hide (true);
				HealthPanel.gameObject.SetActive (false);

			}
			if (questId == 5) {

				playercfpp.GetComponent<TouchController> ().touchZones [0].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [3].Hide (true);
				playercfpp.GetComponent<TouchController> ().touchZones [2].Hide (true);
				HealthPanel.gameObject.SetActive (false);

			}
			if (questId == 6) {
			
				HealthPanel.gameObject.SetActive (false);

			}
			if (questId == 7) {

			}
		}
	}



	/// <summary>
	/// Clearing decreaseTime before the yield stops Update from starting more copies until this
	/// tick ends.
	/// </summary>
	IEnumerator TimeRoutine ()
	{
		decreaseTime = false;
		if (questId > 1) {
			yield return new WaitForSeconds (questId);
		} else {
			yield return new WaitForSeconds (1);
		}
		time--;
		decreaseTime = true;
	}

	IEnumerator IdleWait ()
	{
		string show = string.Empty;
		yield return new WaitForSeconds (2);
		if (questId == 0) {
		} else {
			show = "Quest " + questId + "\nYour Targets are : \n";
			for (int i = 0; i < target.Length; i++) {
				show = show + target [i] + " , ";
			}
			show = string.Empty;
		}

	}

	IEnumerator WaitNotifier ()
	{
		yield return new WaitForSeconds (0);
	}

	public bool questStarted ()
	{
		return startQuest;
	}
	public void ResetTime ()
	{
		time = 100;
	}

	public double getTime ()
	{
		return time;
	}

	/// <summary>
	/// Order: hide the HUD, start the celebration, hide the arrow, then add 500 to the stored
	/// TotalScore (1200 becomes 1700) and zero the per-quest stats.
	/// </summary>
	public void questSuccessfull ()
	{

		hideGUI ();
		StartCoroutine (QuestSuccessRoutine ());
		disableArrow ();

		scorecount = PlayerPrefs.GetInt ("TotalScore");
		scorecount = scorecount + 500;
		PlayerPrefs.SetInt ("TotalScore", scorecount);

		PointScore = 0;
		I_Hunger = 0;
		I_Thirst = 0;

	}

	public void disableArrow ()
	{
		
		spider_arrow.gameObject.SetActive (false);
	}

	/// <summary>
	/// CLProgress gets the id of the quest just finished, and only then is the id raised and saved.
	/// Finishing quest 3 stores 4, which Start reads after the reload.
	/// </summary>
	public void questProgression ()
	{
		
		for (int i = 0; i < animals.Length; i++) {
			animals [i].SetActive (false);
			animals [i].gameObject.GetComponentInChildren<Text> ().text = string.Empty;
			pivotPoint = 190.13f;
		}
		GetComponent<CLProgress>().updateLevel("Quest", questId);
		questId++;
		PlayerPrefs.SetInt ("Quest", questId);

		questProgress.goToArea = true;
	}

	public void questProgression1 ()
	{
		
		Application.LoadLevel ("CrazyLevelScene");
	}

	/// <summary>
	/// On foot the box appears after 2 + 5 + 1 = 8 seconds, and when flying after 2 + 1 + 1 = 4,
	/// all in scaled time.
	/// </summary>
	IEnumerator QuestSuccessRoutine ()
	{
		
		float delay = 0;
		if (GetComponent<Tranformation> ().flying) {
			delay = 1;
		} else {
			delay = 5;
		}
		if (celebration == true) {
			yield return new WaitForSeconds (2);
			celebrate = true;
			if (successSound != null) {
				GetComponent<AudioSource> ().PlayOneShot (successSound, 0.8f);
			}
			questProgress.startCelebrateAnim = true;
			yield return new WaitForSeconds (delay);
			celebrate = false;
		}
		yield return new WaitForSeconds (1);
		showSuccessBox ();	
	}
	public static int skip_count=0;

	/// <summary>
	/// Clearing skip_count means the first death in the new quest goes straight to the game over
	/// panel.
	/// </summary>
	public void startNext ()
	{
		skip_count = 0;
		questProgression ();




	}

	/// <summary>
	/// The icon is placed at the lowered value. Starting from 190.13, icons land at 102.77, 15.41,
	/// -71.95, -159.31, -246.67 and -334.03.
	/// </summary>
	Vector3 setPivot (float X)
	{
		pivot = new Vector3 (X, pivotPoint - 87.36f);
		pivotPoint -= 87.36f;
		return pivot;
	}

	/// <summary>
	/// Icons are stacked in the order of the animals array, not the target order. A name listed
	/// twice in target places the same icon twice and shows the later amount.
	/// </summary>
	void showTargets ()
	{

		for (int i = 0; i < animals.Length; i++) {
			for (int a = 0; a < target.Length; a++) {
				if (animals [i].gameObject.name.Equals (target [a])) {

					animals [i].SetActive (true);
					animals [i].gameObject.transform.localPosition = setPivot (animals [i].gameObject.transform.localPosition.x);
					animals [i].gameObject.GetComponentInChildren<Text> ().text = Amount [a].ToString ();
				}

			}
		}
		// setPanel grows the panel when five or six icons are shown, where pivotPoint lands on
		// -246.67 or -334.03.
		setPanel (pivotPoint);
	}

	/// <summary>
	/// With skip_count at 0, the game over panel opens after 3 seconds and the count goes to 1. A
	/// second death before reached or startNext clears it opens the skip window instead, and later
	/// deaths fall back to the delayed panel. The count is static, so it carries across scene
	/// reloads.
	/// </summary>
	public void GameOver ()
	{
		hideGUI ();
		
		death = true;
		if (failureSound != null) {
			GetComponent<AudioSource> ().PlayOneShot (failureSound);
		}
		if (skip_count == 0) {
			Invoke ("showGameOver", 3);
			skip_count++;
		} else if (skip_count == 1) {

			skipWindow.gameObject.SetActive (true);

		}
		else {
			Invoke ("showGameOver", 3);

		}
	}
	public void skkipyes(){
	}
	/// <summary>
	/// Declining the skip swaps the skip window for the game over panel straight away.
	/// </summary>
	public void skkipno(){
		skipWindow.gameObject.SetActive (false);
		gameOver.gameObject.SetActive (true);
		
	}

	/// <summary>
	/// Plays the close animation 4 seconds in, then loads the main scene 1 second later.
	/// </summary>
	IEnumerator WaitForGameOver ()
	{
		yield return new WaitForSeconds (4);
		gameOverPanel.GetComponent<Animation> ().Play ("GameOver_Close");
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("MainScene");
	}

	/// <summary>
	/// Setting pause stops TimeRoutine from being started while the restart routine waits.
	/// </summary>
	public void TimeUp ()
	{
		pause = true;

		StartCoroutine (TimeUpRoutine ());
	}

	/// <summary>
	/// Waits 3 seconds, restores the clock and the icon start position, and reruns getQuest with
	/// the same id. pivotPoint must be reset here, since showTargets stacks from its current value.
	/// </summary>
	IEnumerator TimeUpRoutine ()
	{
		yield return new WaitForSeconds (2);
		yield return new WaitForSeconds (1);
		ResetTime ();
		pivotPoint = 190.13f;
		pause = false;
		decreaseTime = true;

		getQuest (questId);
	}

	public void setQuestID (int questId)
	{
		getQuest (questId);
	}

	public int getQuestID ()
	{
		return questId;
	}

	/// <summary>
	/// Everything is switched off first, so activatingEnemies leaves only one zone live.
	/// </summary>
	void disableEnemies ()
	{
		zone1enemies.SetActive (false);
		zone2enemies.SetActive (false);
		zone3enemies.SetActive (false);
		zone4enemies.SetActive (false);
		zone5enemies.SetActive (false);
		zone6enemies.SetActive (false);
		zone7enemies.SetActive (false);
		zone8enemies.SetActive (false);
		zone9enemies.SetActive (false);
		zone10enemies.SetActive (false);
		freeQuestenemies.SetActive (false);
		celebration = true;
	}

	/// <summary>
	/// Quest n turns on zone n+1, and quest 10 turns on the free-mode group; ids above 10 turn on
	/// nothing. Only quest 0 records its group in Enemies.
	/// </summary>
	void activatingEnemies (int quest)
	{
		if (quest == 0) {
			zone1enemies.SetActive (true);
			Enemies = zone1enemies;
		}
		if (quest == 1) {
			zone2enemies.SetActive (true);
		}
		if (quest == 2) {
			zone3enemies.SetActive (true);
		}
		if (quest == 3) {
			zone4enemies.SetActive (true);
		}
		if (quest == 4) {
			zone5enemies.SetActive (true);
		}
		if (quest == 5) {
			zone6enemies.SetActive (true);
		}
		if (quest == 6) {
			zone7enemies.SetActive (true);
		}
		if (quest == 7) {
			zone8enemies.SetActive (true);
		}
		if (quest == 8) {
			zone9enemies.SetActive (true);
		}
		if (quest == 9) {
			zone10enemies.SetActive (true);
		}
		if (quest == 10) {
			freeQuestenemies.SetActive (true);
		}
	}


	/// <summary>
	/// Quest n moves the player to zonePositions[n] with its rotation. Quest 10 reuses
	/// zonePositions[5] for position only, marks lastQuest and hides the arrow. Ids above 10 leave
	/// the player where it is.
	/// </summary>
	void settingPositions (int quest)
	{
		if (quest == 0) {
			players [gameplay.count].gameObject.transform.position = zonePositions [0].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [0].transform.rotation;
		}
		if (quest == 1) {
			players [gameplay.count].gameObject.transform.position = zonePositions [1].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [1].transform.rotation;
		}
		if (quest == 2) {
			players [gameplay.count].gameObject.transform.position = zonePositions [2].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [2].transform.rotation;
		}
		if (quest == 3) {
			players [gameplay.count].gameObject.transform.position = zonePositions [3].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [3].transform.rotation;
		}
		if (quest == 4) {
			players [gameplay.count].gameObject.transform.position = zonePositions [4].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [4].transform.rotation;
		}
		if (quest == 5) {
			players [gameplay.count].gameObject.transform.position = zonePositions [5].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [5].transform.rotation;
		}
		if (quest == 6) {
			players [gameplay.count].gameObject.transform.position = zonePositions [6].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [6].transform.rotation;
		}
		if (quest == 7) {
			players [gameplay.count].gameObject.transform.position = zonePositions [7].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [7].transform.rotation;
		}
		if (quest == 8) {
			players [gameplay.count].gameObject.transform.position = zonePositions [8].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [8].transform.rotation;
		}
		if (quest == 9) {
			players [gameplay.count].gameObject.transform.position = zonePositions [9].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [9].transform.rotation;
		}
		if (quest == 10) {
			disableArrow ();
			lastQuest = true;
			players [gameplay.count].gameObject.transform.position = zonePositions [5].transform.position;
		}

	}

	/// <summary>
	/// Free mode overrides any passed id with 10. The order is: enemies off and one zone on, player
	/// moved, cutscene started for ids 0 to 10, then targets loaded if Quests.setQuest found the
	/// quest.
	/// </summary>
	public void getQuest (int questId)
	{
		if (PlayerPrefs.GetInt ("FreeMode") == 1) {
			questId = 10;
		}
		this.questId = questId;
		bool questFound = GetComponent<Quests> ().setQuest (questId);
		disableEnemies ();
		activatingEnemies (questId);
		settingPositions (questId);
		if (questId == 0) {
			StartCoroutine (waitForCutScene (4));
		}
		if (questId == 1) {
			StartCoroutine (waitForCutScene (4));
		}

		if (questId == 2) {
			StartCoroutine (waitForCutScene (4));
		}
		if (questId == 3) {
			StartCoroutine (waitForCutScene (4));
		}
		if (questId == 4) {
			StartCoroutine (waitForCutScene (4));
		}
		if (questId == 5) {
			
			StartCoroutine (waitForCutScene (4));
		}

		if (questId == 6) {
			StartCoroutine (waitForCutScene (4));
		}
		if (questId == 7) {
			StartCoroutine (waitForCutScene (4));
		}
		if (questId == 8) {
			StartCoroutine (waitForCutScene (4));
		}
		if (questId == 9) {
			
			StartCoroutine (waitForCutScene (4));
		}
		if (questId == 10) {
			
			TargetPoint.SetActive (false);
			panel.gameObject.SetActive (false);
			StartCoroutine (waitForCutScene (4));
		}
		if (questFound) {
			StartCoroutine (IdleWait ());

			startQuest = true;
			// target and Amount take the arrays Quests returns. Counting down here writes into
			// those arrays, and getTargets and getTargetsAmount hand out the same ones.
			target = GetComponent<Quests> ().getQuestTarget ();
			Amount = GetComponent<Quests> ().getQuestTargetAmount ();
		
			showTargets ();
		} else {
			// When no quest matches the id, the game is treated as complete and the completion
			// panel opens.
			gameOverPanel.GetComponentInChildren<Text> ().text = "Game Completed !";
			gameOverPanel.GetComponent<Animation>().Play ("GameOver_Open");
			StartCoroutine (GameComplete ());

		}
	}

	/// <summary>
	/// Turns off the main canvas, the active joystick and the touch zones 0, 2 and 3, and hides the
	/// vehicle canvas.
	/// </summary>
	public void hideGUI ()
	{
		canvas.gameObject.SetActive (false);
		GetComponent<dogsactive> ().getActiveJoystick ().gameObject.SetActive (false);
		GetComponent<dogsactive> ().disableComponents ();
		CFPP.GetComponent<TouchController> ().touchZones [0].Hide (true);
		CFPP.GetComponent<TouchController> ().touchZones [2].Hide (true);
		CFPP.GetComponent<TouchController> ().touchZones [3].Hide (true);
		RCCCanvas.enabled = false;
	}

	/// <summary>
	/// CFPP is turned back on only when not flying, and the vehicle canvas only on quest 3.
	/// </summary>
	public void showGUI ()
	{
		
		if (!GetComponent<Tranformation> ().flying) {
			CFPP.gameObject.SetActive (true);
		}
		GetComponent<dogsactive> ().enableComponents ();
		minimap.gameObject.SetActive (true);
		canvas.gameObject.SetActive (true);
		CFPP.GetComponent<TouchController> ().touchZones [0].Show (true);
		CFPP.GetComponent<TouchController> ().touchZones [2].Show (true);
		CFPP.GetComponent<TouchController> ().touchZones [3].Show (true);
		if (questId == 3) {
			RCCCanvas.enabled = true;
		}
	}

	/// <summary>
	/// Unlike hideGUI, this leaves the canvas and the vehicle canvas alone.
	/// </summary>
	public void HideJoystick ()
	{
		
		GetComponent<dogsactive> ().joysticks.gameObject.SetActive (false);
		CFPP.GetComponent<TouchController> ().touchZones [0].Hide (true);
		CFPP.GetComponent<TouchController> ().touchZones [2].Hide (true);
		CFPP.GetComponent<TouchController> ().touchZones [3].Hide (true);
	}

	public void ShowJoystick ()
	{
		
		GetComponent<dogsactive> ().joysticks.gameObject.SetActive (true);
		CFPP.GetComponent<TouchController> ().touchZones [0].Show (true);
		CFPP.GetComponent<TouchController> ().touchZones [2].Show (true);
		CFPP.GetComponent<TouchController> ().touchZones [3].Show (true);
	}

	/// <summary>
	/// Lowers the count at once, then reopens the gate 1 scaled second later.
	/// </summary>
	IEnumerator timer ()
	{

		timerCount--;
		yield return new WaitForSeconds (1);
		allowTimer = true;

	}

	/// <summary>
	/// CutsceneModel[questId] uses Unity's object test, so an empty slot is skipped. The array
	/// needs an entry for each quest id that reaches this method.
	/// </summary>
	IEnumerator waitForCutScene (float sceneTime)
	{
		cutscenecomplete = true;
		if (GetComponent<Tranformation> ().flying) {
		}

		if (CutsceneModel [questId]) {
			CutsceneModel [questId].gameObject.SetActive (true);
		}
		// The tag stays "Nothing" until StartOk sets playerList's entry back to "Player".
		players [gameplay.count].tag = "Nothing";
		CutSceneCam.GetComponent<CutsceneManager> ().StartCutscene (questId, sceneTime);
		hideGUI ();
		GetComponent<dogsactive> ().getActiveCamera ().SetActive (false);
		yield return new WaitForSeconds (sceneTime);
		GetComponent<dogsactive> ().getActiveCamera ().SetActive (true);
		// The info box freezes time 1 second later through showOk, and StartOk unfreezes it.
		showInfoBox (GetComponent<Quests> ().getStatement (), questId);
		if (CutsceneModel [questId]) {
			CutsceneModel [questId].gameObject.SetActive (false);
		}
		if (GetComponent<Tranformation> ().flying) {
		}

		cutscenecomplete = false;
		UICamera.gameObject.SetActive (true);
	}

	/// <summary>
	/// Changes the completion text, then closes the panel; no scene is loaded here.
	/// </summary>
	IEnumerator GameComplete ()
	{
		yield return new WaitForSeconds (3);
		panel.gameObject.SetActive (false);
		gameOverPanel.GetComponentInChildren<Text> ().text = "FROM NOW, ROBOT RULES !";
		yield return new WaitForSeconds(2);
		gameOverPanel.GetComponent<Animation> ().Play ("GameOver_Close");
		yield return new WaitForSeconds(2);

	}


	public void setArrowDirection (Transform pos)
	{
		this.arrow [gameplay.count].GetComponent<arrow> ().setTarget (pos);
	}

	/// <summary>
	/// Every slot whose name matches and is still above zero drops by one and updates its icon.
	/// Example: target {"Hero1"} with Amount {1} goes to 0, and Update then reports success. This
	/// also clears skip_count.
	/// </summary>
	public void reached (string targetName)
	{
		skip_count = 0;
		for (int i = 0; i < target.Length; i++) {
			if (targetName.Equals (target [i]) && Amount [i] > 0) {
				Amount [i]--;

				for (int j = 0; j < animals.Length; j++) {
					if (animals [j].gameObject.name.Equals (targetName)) {
						animals [j].gameObject.GetComponentInChildren<Text> ().text = Amount [i].ToString ();
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Same count-down as reached, but skip_count is left unchanged.
	/// </summary>
	public void consumed (string targetName)
	{
		for (int i = 0; i < target.Length; i++) {
			if (targetName.Equals (target [i]) && Amount [i] > 0) {
				Amount [i]--;
				for (int j = 0; j < animals.Length; j++) {
					if (animals [j].gameObject.name.Equals (targetName)) {
						animals [j].gameObject.GetComponentInChildren<Text> ().text = Amount [i].ToString ();
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Matches on the object's name, so an instantiated copy whose name carries Unity's "(Clone)"
	/// suffix does not match a plain target name.
	/// </summary>
	public void targetKilled (GameObject deadtarget)
	{
		string targetName = deadtarget.name;
		for (int i = 0; i < target.Length; i++) {
			if (targetName.Equals (target [i]) && Amount [i] > 0) {
				Amount [i]--;
		
				for (int j = 0; j < animals.Length; j++) {
					if (animals [j].gameObject.name.Equals (targetName)) {
						animals [j].gameObject.GetComponentInChildren<Text> ().text = Amount [i].ToString ();
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// At time scale 0.4, the 2 scaled seconds last 5 real seconds. startQuest is off meanwhile, so
	/// Update neither counts slots nor reports success.
	/// </summary>
	IEnumerator finishInAction ()
	{
		startQuest = false;
		GameObject actionCam = GetComponent<dogsactive> ().getActivePlayer ().transform.Find ("ActionCamera").gameObject;
		actionCam.SetActive (true);
		GetComponent<dogsactive> ().getActiveCamera ().SetActive (false);
		Time.timeScale = 0.4f;
		hideGUI ();
		yield return new WaitForSeconds (2);
		showGUI ();
		Time.timeScale = 1;
		actionCam.SetActive (false);
		GetComponent<dogsactive> ().getActiveCamera ().SetActive (true);
		startQuest = true;
	}

	/// <summary>
	/// Five icons end at -246.67 and add 125 to the height; six end at -334.03 and add 150. Both
	/// move the panel down 25. The sizes add to the current ones, so a second call grows the panel
	/// again.
	/// </summary>
	public void setPanel (float pivot)
	{
		if (pivot == -246.67f) {
			panel.rectTransform.sizeDelta = new Vector3 (panel.rectTransform.sizeDelta.x, panel.rectTransform.sizeDelta.y + 125);
			panel.transform.localPosition = new Vector3 (panel.transform.localPosition.x, panel.transform.localPosition.y - 25);
		}
		if (pivot == -334.03f) {
			panel.rectTransform.sizeDelta = new Vector3 (panel.rectTransform.sizeDelta.x, panel.rectTransform.sizeDelta.y + 150);
			panel.transform.localPosition = new Vector3 (panel.transform.localPosition.x, panel.transform.localPosition.y - 25);
		}
	}

	public string[] getTargets ()
	{
		return target;
	}

	public int[] getTargetsAmount ()
	{
		return Amount;
	}

	/// <summary>
	/// Shows the follower and lets it follow.
	/// </summary>
	public void enableChild1 ()
	{
		childHorse1.SetActive (true);
		childHorse1.GetComponent<AIfriendC> ().allowFollowing = true;
	}

	public void enableChild2 ()
	{
		childHorse2.SetActive (true);
		childHorse2.GetComponent<AIfriendC> ().allowFollowing = true;
	}

	public void startFuriousAttack ()
	{
		players [gameplay.count].GetComponent<FuriousAttack> ().showTargets ();
	}
		
	public void Hit ()
	{
		players [gameplay.count].GetComponent<AttackTriggerC> ().Hit ();
	}

	public void Jump ()
	{
		players [gameplay.count].GetComponent<AttackTriggerC> ().Jump ();
	}

	///////////////////////////////////////////////////////////////////////////////////
	/// GUIFUNCTIONS
	////////////////////////////////////////////////////////////////////////////////

	public void PauseMenu ()
	{

		// An interstitial is requested on every press, whether pausing or resuming. If timeScale
		// is already 0, for example with the info box open, a press resumes instead of pausing.
		ConsoliAds.Instance.ShowInterstitial (3);
		if (!showWindow && Time.timeScale != 0) {
			Time.timeScale = 0;
			showWindow = true;
			Screen.lockCursor = false;//no rotation when pressed pause
			pause = true;
			pauseWindow.gameObject.SetActive (true);
			playercfpp.gameObject.SetActive (false);
			hideGUI ();
		} else {
			showWindow = false;
			Time.timeScale = 1;
			Screen.lockCursor = true;
			pause = false;
			pauseWindow.gameObject.SetActive (false);
			playercfpp.gameObject.SetActive (true);
			showGUI ();
		}
			
	
	}

	public void Resume ()
	{
		showWindow = false;
		Time.timeScale = 1;
		Screen.lockCursor = true;
		pause = false;
		pauseWindow.gameObject.SetActive (false);
		playercfpp.gameObject.SetActive (true);
		showGUI ();
	}

	public void RateUs ()
	{
		Application.OpenURL ("market://details?id=" + Adpack.PACKAGE_NAME);
		rateBox.gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// The stored quest is unchanged, so the reloaded scene repeats the same quest.
	/// </summary>
	public void Restart ()
	{
		ConsoliAds.Instance.ShowInterstitial (4);
		PointScore = 0;
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// startNext has already raised and saved the id, so subtracting one makes the reload replay
	/// the quest just finished.
	/// </summary>
	public void SuccessRestart ()
	{
		ConsoliAds.Instance.ShowInterstitial (4);
		questId = (questId - 1);
		PlayerPrefs.SetInt ("Quest", questId);
		Application.LoadLevel (Application.loadedLevel);
	}


	/// <summary>
	/// Reviving leaves Time.timeScale at the near-zero value that showGameOver set.
	/// </summary>
	public void Revive ()
	{
		playerList[gameplay.count].GetComponent<StatusC>().Revive ();
		gameOver.gameObject.SetActive (false);
		
	}

	public void showGameOver ()
	{
		// Time is slowed almost to a stop rather than stopped, so it still passes very slowly.
		Time.timeScale = 0.001f;
		gameOver.gameObject.SetActive (true);
		HideJoystick ();
		hideGUI ();
	}

	public void Home ()
	{
		ConsoliAds.Instance.ShowInterstitial (5);
		// Saves the current quest so the next session resumes it.
		PlayerPrefs.SetInt ("Quest", getQuestID ());
		Destroy (player);
		Application.LoadLevel ("MainMenu");
		PointScore = 0;

	}

	public void showInfoBox (string statement, int quest)
	{
		infoBox.gameObject.SetActive (true);
		infoBox.gameObject.GetComponentInChildren<Text> ().text = statement;
		StartCoroutine (showOk ());
	}

	/// <summary>
	/// The Ok button appears 1 scaled second after the box, and only then does time freeze.
	/// </summary>
	IEnumerator showOk ()
	{
		infoBoxOk.gameObject.SetActive (false);
		yield return new WaitForSeconds (1);
		infoBoxOk.gameObject.SetActive (true);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Needs at least seven entries in targets. Quest 5 shows entries 2 and 3, quests 6 to 9 reuse
	/// single entries, and any other quest shows none.
	/// </summary>
	void showTarget (int quest)
	{
		for (int i = 0; i < 7; i++) {
			targets [i].gameObject.SetActive (false);
		}
		switch (quest) {
		case 0:
			targets [0].gameObject.SetActive (true);
			break;
		case 1:
			targets [1].gameObject.SetActive (true);
			break;
		case 2:
			targets [2].gameObject.SetActive (true);
			break;
		case 3:
			targets [3].gameObject.SetActive (true);
			break;
		case 4:
			targets [4].gameObject.SetActive (true);
			break;
		case 5:
			targets [2].gameObject.SetActive (true);
			targets [3].gameObject.SetActive (true);
			break;
		case 6:
			targets [0].gameObject.SetActive (true);
			break;
		case 7:
			targets [4].gameObject.SetActive (true);
			break;
		case 8:
			targets [3].gameObject.SetActive (true);
			break;
		case 9:
			targets [1].gameObject.SetActive (true);
			break;
		}
	}

	public void StartOk ()
	{
		//INTERSTITIAL
		ConsoliAds.Instance.ShowInterstitial (12);
		print (FireCount);

		// Quest 1 starts a 90-second countdown; its running out ends in GameOver through the armed
		// flag.
		if(questId==1){
			infoBox.gameObject.SetActive (false);
			playerList [gameplay.count].tag = "Player";
			Time.timeScale = 1;
			showGUI ();
			B_SetHunger = true;
			timerCount = 90;
			allowTimer = true;
			timerLabel.gameObject.SetActive (true);
		}else
		{
			
		trigger.racecount = 0;
		infoBox.gameObject.SetActive (false);
		playerList [gameplay.count].tag = "Player";
		Time.timeScale = 1;
		B_SetHunger = true;
		showGUI ();
		// Quest 4 starts the countdown from whatever timerCount holds: 60 the first time, or 90
		// after an earlier countdown has run out.
		if (questId == 4) {
			FireCount = 0;
			timerLabel.gameObject.SetActive(true);
			allowTimer = true;
		}

		if (questId == 6) {
			WaterFillBool = true;
			WaterFill.transform.parent.gameObject.SetActive (true);
			NewCylinder.gameObject.SetActive (false);
		}
		// showGUI just turned this canvas on for quest 3, so it ends up off.
		if (questId == 3) {
			RCCCanvas.enabled = false;
		}
		}
	}




	/// <summary>
	/// Quests 2 and 9 get the rate box, quests 3 and 6 store a car unlock flag, and the rest get
	/// the success box. startNext saves the next quest before the player answers, then time nearly
	/// stops.
	/// </summary>
	public void showSuccessBox ()
	{
		int quest = getQuestID ();
		if (quest == 2) {
			rateBox.gameObject.SetActive (true);
		} else if (quest == 3) {
			PlayerPrefs.SetInt ("car1", 1);
			successBox.gameObject.SetActive (true);
		} else if (quest == 6) {
			PlayerPrefs.SetInt ("car2", 1);
			successBox.gameObject.SetActive (true);
		} else if (quest == 9) {
			rateBox.gameObject.SetActive (true);
		} else {
			successBox.gameObject.SetActive (true);
		}
		HideJoystick ();
		startNext ();
		Time.timeScale = 0.001f;
	}

	/// <summary>
	/// Restores time and reloads the scene; Start then picks up the quest id saved by startNext.
	/// </summary>
	public void hideSuccessStartNext ()
	{

		Time.timeScale = 1;
		successBox.gameObject.SetActive (false);
		rateBox.gameObject.SetActive (false);
		Application.LoadLevel ("CrazyLevelScene");
	}

	/// <summary>
	/// Starting from 1, four calls return true with the bar at 0.8, 0.6, 0.4 and 0.2. The fifth
	/// finds 0.2 not above 0.2, so it hides the prompt, refills to 1 and returns false.
	/// </summary>
	public bool Eatbar ()
	{

		if (eatProgress > 0.2f) {
			eatProgress -= 0.2f;
			EatBAR.fillAmount = eatProgress;
			allowEat = true;

		} else {
			hideEat ();
			eatProgress = 1;
			allowEat = false;
		}
		return allowEat;
	}

	/// <summary>
	/// The controller is looked up again on each call, and its eats flag is set before the prompt
	/// shows.
	/// </summary>
	public void showEat ()
	{
		playerClass = FindObjectOfType (typeof(PlayerInputControllerC)) as PlayerInputControllerC;
		playerClass.eats = true;
		Eat.gameObject.SetActive (true);
	}

	public void hideEat ()
	{
		Eat.gameObject.SetActive (false);
	}

	public void fadeIn ()
	{
	}

	public void fadeOut ()
	{
	}

	public void CloseInfoPanel ()
	{
		Time.timeScale = 1;
		playercfpp.gameObject.SetActive (true);
		questInfoPanel.gameObject.SetActive (false);
		showGUI ();
	}

	/// <summary>
	/// Freezes time, hides the player controls and shows the current quest statement;
	/// CloseInfoPanel reverses each step.
	/// </summary>
	public void OpenInfoPanel ()
	{
		Time.timeScale = 0;
		playercfpp.gameObject.SetActive (false);
		questInfoPanel.gameObject.SetActive (true);
		questInfoPanel.gameObject.GetComponentInChildren<Text> ().text = GetComponent<Quests> ().getStatement ();
		hideGUI ();
	}

	/// <summary>
	/// Raises the joystick's forward speed from 8 to 15 and plays the animation at 1.6 times speed;
	/// speeddown restores 8 and 1.
	/// </summary>
	public void speedup ()
	{
		GetComponent<dogsactive>().getActiveJoystick().GetComponent<EasyJoystick> ().speed.y = 15;
		GetComponent<dogsactive> ().getActivePlayer ().GetComponent<AttackTriggerC> ().mainModel.GetComponent<Animator> ().speed = 1.6f;
		runfast = true;
	}

	public void speeddown ()
	{
		GetComponent<dogsactive> ().getActiveJoystick ().GetComponent<EasyJoystick> ().speed.y = 8;
		GetComponent<dogsactive> ().getActivePlayer ().GetComponent<AttackTriggerC> ().mainModel.GetComponent<Animator> ().speed = 1;
		runfast = false;
	}

	/// <summary>
	/// Stores car unlock flags for quests 4 and 7 after playing the video.
	/// </summary>
	public void Skiplevel ()
	{
		wtchvid.watchVideo ();
		skipWindow.gameObject.SetActive (false);
		if (questId == 4) {
			PlayerPrefs.SetInt ("car1", 1);
		}
		if (questId == 7) {
			PlayerPrefs.SetInt ("car2", 1);
		}

	}

	public void OFFPlayer ()
	{
		GetComponent<dogsactive>().germanshepherds.gameObject.SetActive (false);
	}

	public void ONPlayer ()
	{
		GetComponent<dogsactive>().germanshepherds.gameObject.SetActive (true);
	}


	public void DoorInfo ()
	{
		
		Level2DoorInfo.gameObject.SetActive (false);
		Time.timeScale = 1;

	}

	/// <summary>
	/// Toggles both time and the pause window, then flips pause, which keeps Update's timers in
	/// step.
	/// </summary>
	public void EscapePause ()
	{
		if (pause) {
			Time.timeScale = 1;
			pauseWindow.gameObject.SetActive (false);
		} else {
			Time.timeScale = 0;
			pauseWindow.gameObject.SetActive (true);

		}
		pause = !pause;
	}

	/// <summary>
	/// Hides the button while one spray step runs.
	/// </summary>
	public void FireBurnt ()
	{
		FireColdButton.gameObject.SetActive (false);
		StartCoroutine (FireColdCortine ());
	}

	/// <summary>
	/// FireCount picks the step, and StartOk resets it to 0 on quest 4, whose zone group is
	/// zone5enemies. Each step sprays water at the attack point and swaps children of the group's
	/// first child around a 1-second wait, then counts up.
	/// </summary>
	IEnumerator FireColdCortine ()
	{

		print (FireCount);
		
		if (FireCount == 0) {
	
			GameObject Water = Instantiate (WaterShower, players [gameplay.count].GetComponent<AttackTriggerC> ().attackPoint.position, transform.rotation);
			zone5enemies.transform.GetChild(0).GetChild (4).gameObject.SetActive (false);
			yield return new WaitForSeconds (1);
			zone5enemies.transform.GetChild(0).GetChild (0).gameObject.SetActive (false);
			zone5enemies.transform.GetChild(0).GetChild (3).gameObject.SetActive (true);
			Destroy (Water);
			zone5enemies.transform.GetChild(0).GetChild (5).gameObject.SetActive (true);
			joystick.gameObject.SetActive (true);
			FireCount++;
		} else if (FireCount == 1) {
			GameObject Water = Instantiate (WaterShower, players [gameplay.count].GetComponent<AttackTriggerC> ().attackPoint.position, players [gameplay.count].GetComponent<AttackTriggerC> ().attackPoint.rotation);
			zone5enemies.transform.GetChild(0).GetChild (5).gameObject.SetActive (false);
			yield return new WaitForSeconds (1);
			zone5enemies.transform.GetChild(0).GetChild (1).gameObject.SetActive (false);
			zone5enemies.transform.GetChild(0).GetChild (7).gameObject.SetActive (true);
			zone5enemies.transform.GetChild(0).GetChild (6).gameObject.SetActive (true);
			Destroy (Water);
			joystick.gameObject.SetActive (true);
			FireCount++;	
		} else if (FireCount == 2) {
			GameObject Water = Instantiate (WaterShower, players [gameplay.count].GetComponent<AttackTriggerC> ().attackPoint.position, players [gameplay.count].GetComponent<AttackTriggerC> ().attackPoint.rotation);
			zone5enemies.transform.GetChild(0).GetChild (6).gameObject.SetActive (false);
			yield return new WaitForSeconds (1);
			zone5enemies.transform.GetChild(0).GetChild (2).gameObject.SetActive (false);
			zone5enemies.transform.GetChild(0).GetChild (8).gameObject.SetActive (true);
			Destroy (Water);
			FireCount++;
			joystick.gameObject.SetActive (true);
			// After the third step, one unit of the "Hero1" target is counted through reached.
			reached ("Hero1");

		}
	}




}
