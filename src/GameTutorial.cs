/*
 * Runs the in-game tutorial as a chain of numbered stages, showing only the tutorialObjects entry
 * for the current stage. Start shows stage 0 and locks the bottom bar, the concession items and
 * camera rotation, then a coroutine waits five seconds and moves to stage 1. After that,
 * SelectNextStage advances one stage per call; most stages attach it as a click listener to the
 * one control the player should use next and lock or grey out the rest, so the player's clicks
 * drive progress. The price editor calls it too, and at stage 13 Update calls it once four stage
 * slots are filled. Stage 36 unlocks everything, saves that the tutorial was done, and starts a
 * closing sequence that hides the tutorial.
 */
using UnityEngine;
using System.Collections;
using BE;
using UnityEngine.UI;

public class GameTutorial : MonoBehaviour {

	/// <summary>
	/// Index of the shown tutorialObjects entry; because stage 36 is reached, tutorialObjects needs
	/// at least 37 entries.
	/// </summary>
	public int currentTutorialStage;
	public GameObject[] tutorialObjects;
	/// <summary>
	/// Each stage picks entries by fixed index, so the order of this array must match those
	/// indices.
	/// </summary>
	public Button[] buttons;
	public Button[] bottomButtons;
	[Header ("Talent")]
	public Button[] talentButtons;
	public Image[] talentImages;
	public Text[] talentTexts;
	public Image StagesButtonImage;
	public Image MiscButtonImage;
	public Image ConcessionButtonImage;
	public Image comedianButtonImage;
	public GameObject stageMarker;
	public GameObject vendMarker;
	public GameObject parkingMarker;
	public Button[] ConstructTabs;
	public Button[] stageTimes;
	public Button[] miscItems;
	public Button[] manageItems;
	public Button[] concessionItems;
	public FestivalManager festMan;
	public Button[] stageButtons;
	public PlayerManager playerScript;
	public Image[] allTabs;
	public Button hireButton;
	public Image advertImage;
	public Image staffImage;
	public Image ticketsImage;
	public GameObject final_Part;
	public Button talentHallaBoys;
    public Button jakeScribb;
	public Button selectBtnTalSet;
    public Button selectBtnCancel;
	public GameObject pend_slot_arrow;
	public GameObject pend_slot2_arrow;
	/// <summary>
	/// Pointer objects; DisableTutArrows shows one at a time by index.
	/// </summary>
	public GameObject[] Arrows;





	public Text[] bottomBtnTexts;
	/// <summary>
	/// tabOnCol marks the one highlighted bottom-bar label; tabOffCol is used for all the others.
	/// </summary>
	public Color tabOnCol;
	public Color tabOffCol;

	public Button startFestBtn;

	/// <summary>
	/// Set at stage 13 so that Update watches the pendulum stage's slots; pendStage is assigned at
	/// stage 11.
	/// </summary>
	private bool waitingFor4StageShow;
	private StageInformation pendStage;
	/// <summary>
	/// Makes sure the slot-filling check advances the tutorial only once.
	/// </summary>
	private bool didStageShow;

	// Use this for initialization
	void Start () {
		// Stage 0 shows the first tutorial object and locks the controls until
		// WaitForTutorialStage moves on.
		currentTutorialStage = 0;
		UpdateCurrentTutorialStage ();
		DisableAllBottom ();
		foreach (Button curB in concessionItems) {
			curB.interactable = false;
		}
		// Camera rotation stays off for the whole tutorial and is turned back on at stage 36.
		MobileRTSCam.TurnRotateFunctions (false);

		StartCoroutine ("WaitForTutorialStage");
	}
	
	/// <summary>
	/// Hides every tutorial object, then shows the one at currentTutorialStage; an index past the
	/// end of the array throws.
	/// </summary>
	void UpdateCurrentTutorialStage(){
		foreach (GameObject curO in tutorialObjects) {
			curO.SetActive (false);
		}

		tutorialObjects [currentTutorialStage].SetActive (true);
	}

	IEnumerator WaitForTutorialStage(){
		// This static flag is read by other scripts, such as the price editor, to tell whether the
		// tutorial is running; it is cleared at stage 36.
		FestivalManager.isInGameTutorial = true;
        selectBtnCancel.interactable = false;
		//Yield for Tutorial Text
		yield return new WaitForSeconds (5f);
		//change stage;
		currentTutorialStage ++;

		// After the wait the stage is 1, so buttons[0] becomes the control that advances to stage
		// 2.
		if (currentTutorialStage == 1) {
			buttons [0].onClick.AddListener (SelectNextStage);
			DisableBottomTexts (2);
			DisableBottom (2);
		}
		UpdateCurrentTutorialStage ();
	}

	/// <summary>
	/// The stage number goes up before anything else, so each branch below sets up the stage just
	/// entered. AddListener stacks a listener on every call, so a button that already has one gets
	/// RemoveAllListeners first; otherwise a single click would run SelectNextStage twice and skip
	/// a stage.
	/// </summary>
	public void SelectNextStage(){
		currentTutorialStage++;
		UpdateCurrentTutorialStage ();

	if (currentTutorialStage == 2) {
			hireButton.onClick.AddListener (SelectNextStage);
			DisableTalentButtons (0);
		} else if (currentTutorialStage == 3) {
			comedianButtonImage.color = Color.white;
			buttons [2].onClick.AddListener (SelectNextStage);
			DisableBottom (10); //Hire Talent
			DisableTalentButtons (11);
			DisableTutArrows (7);
		} else if (currentTutorialStage == 4) {
			DisableAllTutArrows ();
			// hireButton got a listener at stage 2; clearing the runtime listeners first leaves
			// exactly one, so one click moves only from stage 4 to stage 5.
			hireButton.onClick.RemoveAllListeners ();
			hireButton.onClick.AddListener (SelectNextStage);
			DisableAllBottom ();
			DisableTalentButtons (11);
		} else if (currentTutorialStage == 5) {
			buttons [4].onClick.AddListener (SelectNextStage);
		} else if (currentTutorialStage == 6) {
			buttons [5].onClick.AddListener (SelectNextStage);
			DisableBottom (0);
			DisableBottomTexts (0);
		} else if (currentTutorialStage == 7) {
			DisableTutArrows (2);
			buttons [6].onClick.AddListener (SelectNextStage);
			DisableBottom (11);
			StagesButtonImage.color = Color.white;
		} else if (currentTutorialStage == 8) {
			DisableAllTutArrows ();
			foreach (Button curB in stageButtons) {

				
				curB.interactable = false;
			}

			stageButtons [0].interactable = true;
			stageMarker.SetActive (true);

			buttons [7].onClick.AddListener (SelectNextStage);
			DisableAllBottom ();
		} else if (currentTutorialStage == 9) {
			buttons [8].onClick.AddListener (SelectNextStage);
		} else if (currentTutorialStage == 10) {
			stageMarker.SetActive (false);
			buttons [10].interactable = false;
			buttons [9].onClick.AddListener (SelectNextStage);
			DisableBottom (1);
			DisableBottomTexts (1);
		} else if (currentTutorialStage == 11) {
			// Stages 11 to 14 run on the pendulum stage's time slots. A click on slot 0 moves to
			// stage 12, and confirming the talent with selectBtnTalSet moves to stage 13.
			pendStage = festMan.stageInfo_Pendulum;
            jakeScribb.interactable = false;

            //Disable Slots, Show Arrows and Wait For Slot Changes
            pend_slot_arrow.SetActive (true);
			stageTimes [0].onClick.AddListener (SelectNextStage);
			selectBtnTalSet.onClick.AddListener (SelectNextStage);
			DisableStageTime (0);
		} else if (currentTutorialStage == 12) {
			stageTimes [0].onClick.RemoveAllListeners ();
			foreach (Button curB in stageTimes) {
				curB.interactable = false;
			}
		} else if (currentTutorialStage == 13) {
			pend_slot_arrow.SetActive (false);
			foreach (Button curB in stageTimes) {
				curB.interactable = false;

			}

			stageTimes [1].interactable = true;
			stageTimes [2].interactable = true;
			stageTimes [4].interactable = true;
			stageTimes [5].interactable = true;

			// Stage 13 has no button listener: Update advances it once slots 1, 2, 4 and 5 all
			// hold a time, and the talent confirm listener is removed so it cannot advance the
			// stage early.
			waitingFor4StageShow = true;
			selectBtnTalSet.onClick.RemoveAllListeners ();
		} else if (currentTutorialStage == 14) {
			// Slots at index 6 and above become usable and slots 0 to 5 are locked; with 8 slots,
			// only indices 6 and 7 stay clickable.
			for (int i = 0; i < stageTimes.Length; i++) {
				if (i > 5) {
					stageTimes [i].interactable = true;
				} else {
					stageTimes [i].interactable = false;
				}
			}

			talentHallaBoys.interactable = false;
            jakeScribb.interactable = true;
            selectBtnTalSet.onClick.AddListener (SelectNextStage);
		} else if (currentTutorialStage == 15) {
			selectBtnTalSet.onClick.RemoveAllListeners ();
			foreach (Button curB in stageTimes) {
				curB.interactable = false;
			}
			// buttons[10] was locked at stage 10 and is now reopened as the control that leads to
			// stage 16.
			buttons [10].interactable = true;
			buttons [10].onClick.AddListener (SelectNextStage); //Go To Parking
		} else if (currentTutorialStage == 16) {
			buttons [11].onClick.RemoveAllListeners ();
			buttons [11].onClick.AddListener (SelectNextStage);
			DisableBottom (0);
			DisableBottomTexts (0);
		} else if (currentTutorialStage == 17) {
			// From this stage the construct tabs take over, so the listener on bottom button 0 is
			// removed.
			bottomButtons [0].onClick.RemoveAllListeners ();
			foreach (Button curB in ConstructTabs) {
				curB.interactable = true;
			}
			ConstructTabs [0].GetComponent<Image> ().color = Color.white;
			ConstructTabs [1].interactable = false;
			ConstructTabs [2].interactable = false;
			DisableTutArrows (1);
		} else if (currentTutorialStage == 18) {
			DisableAllTutArrows ();
			ConstructTabs [0].interactable = false;
			ConstructTabs [0].onClick.RemoveAllListeners ();
			parkingMarker.SetActive (true);
			DisableMiscItems (8);
		} else if (currentTutorialStage == 19) {
			parkingMarker.SetActive (false);
			DisableAllBottom ();
			DisableBottom (1);
			DisableBottomTexts (1);
		} else if (currentTutorialStage == 20) {
			// Stages 20 to 25 open manageItems 0, 1 and 3 one at a time, each with its own
			// highlight and arrow (3, 4 and 6). Their listeners stay attached until the cleanup at
			// stage 36.
			buttons [10].interactable = false;
			foreach (Button curB in manageItems) {
				curB.interactable = false;
			}

			manageItems [0].interactable = true;
			manageItems [0].onClick.AddListener (SelectNextStage);
			advertImage.color = Color.white;
			DisableTutArrows (3);
		} else if (currentTutorialStage == 21) {
			DisableAllTutArrows ();
			manageItems [0].interactable = false;
		} else if (currentTutorialStage == 22) {
			foreach (Button curB in manageItems) {
				curB.interactable = false;
			}
			manageItems [1].interactable = true;
			manageItems [1].onClick.AddListener (SelectNextStage);
			staffImage.color = Color.white;
			DisableTutArrows (4);
		} else if (currentTutorialStage == 23) {
			DisableAllTutArrows ();
			manageItems [1].interactable = false;
		} else if (currentTutorialStage == 24) {
			foreach (Button curB in manageItems) {
				curB.interactable = false;
			}

			manageItems [3].interactable = true;
			manageItems [3].onClick.AddListener (SelectNextStage);
			ticketsImage.color = Color.white;
			DisableTutArrows (6);
		} else if (currentTutorialStage == 25) {
			DisableAllTutArrows ();
			manageItems [3].interactable = false;
			buttons [10].interactable = true;
			buttons [10].onClick.RemoveAllListeners ();
			buttons [10].onClick.AddListener (SelectNextStage);
		} else if (currentTutorialStage == 26) {
			DisableBottom (0);
			DisableBottomTexts (0);
			bottomButtons [0].onClick.AddListener (SelectNextStage);
			festMan.CloseParkingPopup ();
		} else if (currentTutorialStage == 27) {
			foreach (Button curB in concessionItems) {
				curB.interactable = false;
			}
			concessionItems [0].interactable = true;
			concessionItems [0].onClick.RemoveAllListeners ();
			concessionItems [0].onClick.AddListener (SelectNextStage);
		} else if (currentTutorialStage == 28) {
			vendMarker.SetActive (true);
		} else if (currentTutorialStage == 29) {
			DisableAllBottom ();
			vendMarker.SetActive (false);
			// Clears the festival manager's open-window flag once the vendor has been placed.
			festMan.windowOpen = false;
            // From here until stage 36, each stage locks the start-festival button again, so the
            // festival cannot start before the tutorial ends.
            startFestBtn.interactable = false;
        } else if (currentTutorialStage == 30) {
			buttons [5].onClick.RemoveAllListeners (); //stages
			buttons [12].onClick.RemoveAllListeners ();//hire talent
			foreach (Button curB in concessionItems) {
				curB.interactable = false;
			}
			concessionItems [4].interactable = true;
			// Clearing every bottom button removes the listeners added in earlier stages, such as
			// the one from stage 26.
			foreach (Button curB in bottomButtons) {
				curB.onClick.RemoveAllListeners ();
			}
			DisableBottomTexts (0);
			DisableBottom (0);
            startFestBtn.interactable = false;
        } else if (currentTutorialStage == 31) {
			DisableAllBottom ();
            startFestBtn.interactable = false;

        } else if (currentTutorialStage == 32) {
			DisableAllTutArrows ();
			DisableBottom (0);
			DisableBottomTexts (0);
			DisableMiscItems (5);
			DisableConstructTabs (0);
			// Stages 32 and 34 repeat the same pattern for miscItems 5 and 6: only construct tab 0
			// and that item stay usable, and clicking the item advances the stage.
			miscItems [5].onClick.AddListener (SelectNextStage);
			ConstructTabs [0].GetComponent<Image> ().color = Color.white;
			foreach (Button curB in concessionItems) {
				curB.interactable = false;
			}
            startFestBtn.interactable = false;
        } else if (currentTutorialStage == 33) {
			DisableAllTutArrows ();
            startFestBtn.interactable = false;
        } else if (currentTutorialStage == 34) {
			DisableBottom (0);
			DisableBottomTexts (0);
			DisableMiscItems (6);
			DisableConstructTabs (0);
			miscItems [6].onClick.AddListener (SelectNextStage);
			ConstructTabs [0].GetComponent<Image> ().color = Color.white;
			foreach (Button curB in concessionItems) {
				curB.interactable = false;
			}
            startFestBtn.interactable = false;
        } else if (currentTutorialStage == 35) {
			DisableAllTutArrows ();
            startFestBtn.interactable = false;
        } else if (currentTutorialStage == 36) {
			foreach (Button curB in bottomButtons) {
				curB.interactable = true;
			}
			foreach (Button curB in concessionItems) {
				curB.interactable = true;
			}
			foreach (Button curB in stageButtons) {
				curB.interactable = true;
			}
			foreach (Button curB in miscItems) {
				curB.interactable = true;
			}
			foreach (Button curB in manageItems) {
				curB.interactable = true;
			}
			foreach (Image curI in allTabs) {
				curI.color = Color.white;
			}
			// The completion flag is written to disk here, before the listener cleanup and the
			// unlocking below.
			SaveManager.didTutorial = true;
			SaveManager.SaveDataToDisk ();
			//Cleanup
			for (int i = 0; i < manageItems.Length; i++) {
				manageItems [i].onClick.RemoveAllListeners ();
			}

			for (int i = 0; i < buttons.Length; i++) {
				buttons [i].onClick.RemoveAllListeners ();
			}

			for (int i = 0; i < miscItems.Length; i++) {
				miscItems [i].onClick.RemoveAllListeners ();
			}

			for (int i = 0; i < concessionItems.Length; i++) {
				concessionItems [i].onClick.RemoveAllListeners ();
			}

			for (int i = 0; i < talentButtons.Length; i++) {
				talentButtons [i].onClick.RemoveAllListeners ();
			}

			hireButton.onClick.RemoveAllListeners ();

			//Unlock some content
			jakeScribb.interactable = true;
            talentHallaBoys.interactable = true;
            // Clearing the static flag stops other scripts, such as the price editor, from
            // advancing the tutorial after it has ended.
            FestivalManager.isInGameTutorial = false;
			EnableAllTalentExceptTwo ();
			MobileRTSCam.TurnRotateFunctions (true);
            selectBtnCancel.interactable = true;
            startFestBtn.interactable = true;
            // Started by name, so the string must match the coroutine method's name.
            StartCoroutine ("FinishTutorial");
		}
	}

	/// <summary>
	/// Waits five seconds, hides every tutorial object, shows final_Part for three seconds, then
	/// deactivates this GameObject; deactivating it also stops its coroutines, so that must stay
	/// the last step.
	/// </summary>
	IEnumerator FinishTutorial(){
		yield return new WaitForSeconds (5f);
		foreach(GameObject curO in tutorialObjects){
			curO.SetActive(false);
		}

		yield return new WaitForSeconds (0.75f);
		final_Part.SetActive (true);

		yield return new WaitForSeconds (3f);
		final_Part.SetActive (false);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Locks every bottom-bar button, then unlocks only the one at btnToEnable.
	/// </summary>
	public void DisableBottom(int btnToEnable){
		foreach (Button curB in bottomButtons) {
			curB.interactable = false;
		}
		bottomButtons [btnToEnable].interactable = true;
	}

	/// <summary>
	/// Locks every bottom-bar button and dims its labels to tabOffCol, but makes every talent
	/// button clickable again.
	/// </summary>
	public void DisableAllBottom(){
		foreach(Button curB in bottomButtons){
			curB.interactable = false;
		}
		foreach(Button curB in talentButtons){
			curB.interactable = true;
		}
		foreach(Text curT in bottomBtnTexts){
			curT.color = tabOffCol;
		}
	}

	/// <summary>
	/// Greys out and locks every talent entry except the one at btnToEnable; the three talent
	/// arrays must share the same order.
	/// </summary>
	public void DisableTalentButtons(int btnToEnable){
		foreach (Button curB in talentButtons) {
			curB.interactable = false;
		}

		foreach (Image curI in talentImages) {
			curI.color = Color.grey;
		}

		foreach (Text curT in talentTexts) {
			curT.color = Color.grey;
		}

		talentButtons [btnToEnable].interactable = true;
		talentImages [btnToEnable].color = Color.white;
		talentTexts [btnToEnable].color = Color.white;
	}

	public void DisableAllTalent(){
		foreach (Button curB in talentButtons) {
			curB.interactable = false;
		}

		foreach (Image curI in talentImages) {
			curI.color = Color.grey;
		}

		foreach (Text curT in talentTexts) {
			curT.color = Color.grey;
		}
	}

	/// <summary>
	/// Makes every talent button clickable and sets its image and text to white; the arrays need at
	/// least 12 entries because index 11 is used.
	/// </summary>
	public void EnableAllTalentExceptTwo(){
		foreach (Button curB in talentButtons) {
			curB.interactable = true;
		}

		foreach (Image curI in talentImages) {
			curI.color = Color.white;
		}

		foreach (Text curT in talentTexts) {
			curT.color = Color.white;
		}

		talentButtons [0].interactable = true;
		talentImages [0].color = Color.white;
		talentTexts [0].color = Color.white;

		talentButtons [11].interactable = true;
		talentImages [11].color = Color.white;
		talentTexts [11].color = Color.white;

	}

	/// <summary>
	/// Leaves only the time slot at timeEnable usable.
	/// </summary>
	public void DisableStageTime(int timeEnable){
		foreach (Button curB in stageTimes) {
			curB.interactable = false;
		}
		stageTimes [timeEnable].interactable = true;
	}

	/// <summary>
	/// Opens every time slot except indices 0 and 1.
	/// </summary>
	public void EnableStageTime(){
		foreach (Button curB in stageTimes) {
			curB.interactable = true;
		}
		stageTimes[0].interactable = false;
		stageTimes[1].interactable = false;
	}

	public void DisableMiscItems(int itemEnable){
		foreach (Button curB in miscItems) {
			curB.interactable = false;
		}
		miscItems [itemEnable].interactable = true;
	}

	public void DisableConstructTabs(int itemEnable){
		foreach (Button curB in ConstructTabs) {
			curB.interactable = false;
		}
		ConstructTabs [itemEnable].interactable = true;
	}

	/// <summary>
	/// Dims every bottom-bar label, then highlights only the one at index txt.
	/// </summary>
	public void DisableBottomTexts(int txt){
		foreach (Text curT in bottomBtnTexts) {
			curT.color = tabOffCol;
		}

		bottomBtnTexts [txt].color = tabOnCol;
	}

	public void DisableTutArrows(int itemEnable){
		foreach (GameObject curO in Arrows) {
			curO.SetActive (false);
		}
		Arrows [itemEnable].SetActive (true);
	}

	public void DisableAllTutArrows(){
		foreach (GameObject curO in Arrows) {
			curO.SetActive (false);
		}
	}

	/// <summary>
	/// Checked every frame, but it only does work during stage 13, while waitingFor4StageShow is
	/// set.
	/// </summary>
	void Update(){
		// The Unity object check is false while pendStage is unassigned or destroyed, so the
		// string reads below only run on a live component.
		if (waitingFor4StageShow && pendStage) {


				// Indices 1, 2, 4 and 5 are the slots opened at stage 13; once all four hold a
				// non-empty time, the tutorial moves to stage 14, and both flags stop this from
				// firing again.
				if (pendStage.eventTimeStrings [1] != string.Empty &&
				   pendStage.eventTimeStrings [2] != string.Empty && 
				   pendStage.eventTimeStrings [4] != string.Empty && 
				   pendStage.eventTimeStrings [5] != string.Empty && 
				    !didStageShow) {
						SelectNextStage ();
						didStageShow = true;
						waitingFor4StageShow = false;
				}
		}
	}
}
