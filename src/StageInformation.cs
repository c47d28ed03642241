/*
 * Runs one stage's band schedule and wear. The schedule has twelve hourly slots, slot n covering
 * hour 12+n, each with a time string in eventTimeStrings and a clip index in eventBandNumber.
 * UpdateBandPlaying reads DayNightCycle's current hour and starts or stops the slot's band through
 * SetBandToPlay and StopBandPlay. It also records whether the next slot repeats this one, so a
 * repeated band keeps playing. While a band plays, Update wears health down until the stage breaks
 * and stops, and RepairStage restores it when a maintenance worker is free. NPCMotors registered
 * through AddMotorToList are called to the stage when a band starts and released when it stops.
 */
using UnityEngine;

using PopulationEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;

public class StageInformation : MonoBehaviour
{
    public GameObject[] mFireworks;
    public GameObject bandObject;
    public GameObject[] lightObjects;
    public Transform AreasToGoTo;
    bool stageBreakingDown;
    /// <summary>
    /// Health runs from 1 down to 0; at the 0.01 per second loss in Update, 100 seconds of play
    /// break a full-health stage.
    /// </summary>
    public float mStageHealth = 1; //Stage's overall health
    public int[] eventBandNumber = new int[12];
    public string[] eventTimeStrings = new string[12];
    /// <summary>
    /// Motors added here are never removed by this class; both band methods walk the whole list.
    /// </summary>
    public List<NPCMotor> curNPCmotors = new List<NPCMotor>();

    bool stageNeedsRepaired;
    public GameObject stageRepairMarker;

    public Transform repairMainManPosition;
    /// <summary>
    /// Set when health reaches 0 and cleared by RepairStage; while it is set, Update stops wear and
    /// UpdateBandPlaying starts no band.
    /// </summary>
    bool stageBroken;

    public string stageName;

    [Header("Music")]
    public AudioSource audSrc;
    public FestivalManager festMan;

    bool startedBand;

    int curEvtNum;
    /// <summary>
    /// Set at the end of one hour's handling and read at the start of the next one.
    /// </summary>
    [SerializeField] bool isNextBandSame;
    void Start()
    {
        // festMan is looked up by the Manager tag here, so SetBandToPlay, which reads its music
        // clips, needs Start to have run.
        festMan = GameObject.FindGameObjectWithTag("Manager").GetComponent<FestivalManager>();
    }

    public void AddMotorToList(NPCMotor mot)
    {
        curNPCmotors.Add(mot);
    }

    public void SetBandToPlay(int bandNumber)
    {
        startedBand = true;
        // Lights are switched on first. Only NPCs not already at an event are then sent to
        // AreasToGoTo.
        for (int i = 0; i < lightObjects.Length; i++)
        {
            lightObjects[i].GetComponent<LeadLight>().following = true;
            lightObjects[i].SetActive(true);
        }

        for (int i = 0; i < curNPCmotors.Count; i++)
        {
            if (!curNPCmotors[i].atEvent)
            {
                curNPCmotors[i].AlertNPCToStage(AreasToGoTo);
            }
        }
        bandObject.SetActive(true);

        // Starting a band also starts wear; StopBandPlay clears this, so health only drops while a
        // band plays.
        stageBreakingDown = true;

        // Band numbers above 10 start no clip, though the band and lights still come on; the
        // number indexes festMan.musicSounds directly.
        if (eventBandNumber[bandNumber] <= 10)
        {

            audSrc.clip = festMan.musicSounds[eventBandNumber[bandNumber]];
            audSrc.Play();
        }
    }

    public void StopBandPlay()
    {
        for (int i = 0; i < lightObjects.Length; i++)
        {
            lightObjects[i].GetComponent<LeadLight>().following = false;
            lightObjects[i].SetActive(false);
        }

        for (int i = 0; i < curNPCmotors.Count; i++)
        {
            // Only NPCs flagged at an event are released and given a fresh random waypoint; the
            // rest are left as they are.
            if (curNPCmotors[i].atEvent)
            {
                curNPCmotors[i].atEvent = false;
                curNPCmotors[i].GetComponent<NPCWaypoint>().ResetRandom();
            }
        }
        audSrc.Stop();
        bandObject.SetActive(false);
        stageBreakingDown = false;

        startedBand = false;
    }
    public void RepairStage()
    {
        // Without a free maintenance worker nothing happens: the marker stays, health stays at 0
        // and the stage stays broken.
        if (NPCManager.currentMaintNPC.Count > 0)
        {
            stageRepairMarker.SetActive(false);
            mStageHealth = 1;
            stageBroken = false;

            RandomEvents.RemoveAlert();
            NPCManager.SendMaintainenanceWorker(this);
        }

    }

    void Update()
    {
        if (stageBreakingDown)
        {
            if (!stageBroken)
            {
                // Health wears down only while a band plays and the stage is not already broken.
                mStageHealth -= Time.deltaTime * 0.01f;

                if (mStageHealth <= 0)
                {
                    stageRepairMarker.SetActive(true);
                    stageBreakingDown = false;
                    mStageHealth = 0;

                    // The award is granted only if it has not been earned already.
                    if (!AwardManager.earnedAwards.Contains("FirstStageBreakdown"))
                    {
                        AwardManager.GiveAward("FirstStageBreakdown");
                    }
                    RandomEvents.ShowStageAlert(this);
                    // StopBandPlay already clears stageBreakingDown. stageBroken is set
                    // afterwards, which keeps later hourly calls from starting a band until
                    // repair.
                    StopBandPlay(); //stop all live events first
                    stageBroken = true; //stage broke

                }
            }
        }
    }

    public void UpdateBandPlaying()
    {
        // A playing clip is cut unless the previous call found that this hour repeats the last
        // one; in that case it carries on uninterrupted.
        if (audSrc.isPlaying)
        {
            if (isNextBandSame)
            {

            }
            else
            {
                audSrc.Stop();
            }
        }
        // Each hour from 12 to 23 uses slot hour minus 12. An empty time string stops the band,
        // and a filled one starts it unless the stage is broken. Either action is skipped when
        // isNextBandSame is set, so a band booked for consecutive hours keeps playing.
        if (DayNightCycle.currentHourActual == 12)
        {
            if (eventTimeStrings[0] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(0);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            // The comparison runs after the decision, so its result steers the next hour's call.
            // E.g. if slots 2 and 3 hold the same string, the 14:00 call starts band 2 and sets
            // the flag, and the 15:00 call leaves band 2 playing.
            curEvtNum = 0;
            CompareCurrentEvent();

        }
        else if (DayNightCycle.currentHourActual == 13)
        {
            // Hours 13 to 22 repeat the hour-12 steps with their own slot index.
            if (eventTimeStrings[1] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(1);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 1;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 14)
        {
            if (eventTimeStrings[2] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(2);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 2;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 15)
        {
            if (eventTimeStrings[3] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(3);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }


            curEvtNum = 3;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 16)
        {
            if (eventTimeStrings[4] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(4);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 4;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 17)
        {
            if (eventTimeStrings[5] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(5);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 5;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 18)
        {
            if (eventTimeStrings[6] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(6);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 6;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 19)
        {
            if (eventTimeStrings[7] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(7);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 7;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 20)
        {
            if (eventTimeStrings[8] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(8);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 8;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 21)
        {
            if (eventTimeStrings[9] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(9);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 9;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 22)
        {
            if (eventTimeStrings[10] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(10);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 10;
            CompareCurrentEvent();
        }
        else if (DayNightCycle.currentHourActual == 23)
        {
            if (eventTimeStrings[11] != string.Empty)
            {
                if (!stageBroken)
                {
                    if (isNextBandSame)
                    {

                    }
                    else
                    {
                        SetBandToPlay(11);
                    }
                }
            }
            else
            {
                if (isNextBandSame)
                {

                }
                else
                {
                    StopBandPlay();
                }
            }
            curEvtNum = 11;
            // Slot 11 is the last, so no comparison runs here; it would read past the twelve-slot
            // array. The flag is cleared so the 12:00 call acts normally.
            isNextBandSame = false;

        }

        else if(DayNightCycle.currentHourActual >= 0 && DayNightCycle.currentHourActual < 12)
        {
            // Hours 0 to 11 always stop any band.
            StopBandPlay();
        }
    }

    void CompareCurrentEvent()
    {
        // Equal time strings for this slot and the next mark the next hour as a repeat; curEvtNum
        // must be 10 or less, because slot curEvtNum+1 is read.
        if (eventTimeStrings[curEvtNum] == eventTimeStrings[curEvtNum+1])
        {
            isNextBandSame = true;
        }
        else
        {
            isNextBandSame = false;
        }
    }
}
