// Plays the engine's part: launches the game, builds the town scene and plays one session through
// the engine stand-in's frame loop, printing for each job what the game's own code did.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using PopulationEngine;

// Launch: a player with a saved name.
PlayerPrefs.SetString("PlayerName", "Alex");
new GameObject("Launcher").AddComponent<StartScene>();
FrameLoop.Step(0.1f);
Print("Launch", "a saved player is sent to scene " + SceneManager.GetActiveScene().name);

// The town; the game starts with the player's cash.
Random.InitState(7);
Town town = Town.Build();
PlayerManager.mCurrentCash = 50000;
FrameLoop.Run(1);
Print("Fade-out", "faded " + (town.fade.m_Color2.a <= 0) + ", image shown " + town.fade.m_Image.enabled);

// The tutorial, stage by stage.
while (town.tutorial.currentTutorialStage < 36)
    town.PlayTutorialStage();
FrameLoop.Run(9);
Print("Tutorial", "stage " + town.tutorial.currentTutorialStage + ", still in tutorial " + FestivalManager.isInGameTutorial
    + ", tutorial shown " + town.tutorial.gameObject.activeSelf + ", save file " + File.ReadAllText(SaveManager.SavePath));
Town.Click(town.upgrades.stageButtons[1]);
int cashLeft = PlayerManager.mCurrentCash;
PlayerManager.mCurrentCash = 100;
Town.Click(town.upgrades.stageButtons[2]);
Print("Buying stages", town.boughtStages[0].stageName + " (in the tutorial) and " + town.boughtStages[1].stageName + " bought, cash left $" + cashLeft
    + ", timeline tabs shown " + town.timeline.timelineTabs.Count(t => t.activeSelf) + "; with $100 the not-enough-money message shows " + town.upgrades.notEnoughMoney.activeSelf);
Print("Talent booking", string.Join(", ", town.pendulum.eventTimeStrings.Select((s, i) => (12 + i) + ":00 " + (s == "" ? "-" : s))));

// Prices and the info panels of a vendor, a tent and the facilities.
for (int i = 0; i < 3; i++)
    Town.Click(town.priceUp);
Town.Click(town.priceDown);
town.vendor.MoneyMade = 240;
town.tileInfo.foodMan.currentFoodsBought[1] = 35;
FrameLoop.Step(0.1f);
string vendorPanel = town.tileInfo.titleNameUI.text + ": " + town.tileInfo.moneyMadeVendUI.text + ", " + town.tileInfo.inventoryVendUI.text;
Town.Click(town.tentTile);
Town.Click(town.priceDown);
town.atm.amtUsed = 12;
town.toilet.AmtUsed = 31;
Town.Click(town.atmTile);
Town.Click(town.portoTile);
FrameLoop.Step(0.1f);
Print("Price editing", town.vendor.title + " $" + town.vendor.foodPrice + ", " + town.tent.title + " $" + town.tent.autographPrice);
Print("Info panels", vendorPanel + "; ATM " + town.atmInfo.amtUsedText.text + "; toilet " + town.portoInfo.amtUsedText.text);

// Menus and tabs.
Town.Click(town.tutorial.bottomButtons[0]);
FrameLoop.Step(0.1f);
Town.Click(town.tabButtons[2]);
Print("Tabs", "construct window open " + town.uiMan.miscPopup.activeSelf + ", tab shown "
    + System.Array.FindIndex(town.tabMenu.tabItems, t => t.activeSelf) + ", highlighted " + town.tabMenu.btnImages[2].sprite.name);
Town.Click(town.closeMiscButton);
Town.Click(town.settingsButton);
bool settingsShown = town.uiMan.SettingsObject.activeSelf;
Town.Click(town.settingsButton);
Print("Menus", "settings shown " + settingsShown + " then " + town.uiMan.SettingsObject.activeSelf + ", construct window open " + town.uiMan.miscPopup.activeSelf);

// Dragging the bench over the tiles with the mouse held.
Input.mouseButtons[0] = true;
for (int i = 0; i < town.tiles.Length; i++)
{
    Input.mousePosition = new Vector3(town.tiles[i].transform.position.x, town.tiles[i].transform.position.z, 0);
    FrameLoop.Step(0.1f);
}
Input.mouseButtons[0] = false;
Print("Tile picking", "bench dragged to x " + town.raycast.objectToMove.transform.position.x + ", tile outlines "
    + string.Join(" ", town.tiles.Select(t => t.rendererProp.material.name)));

// The festival starts with visitors: the car parks in the lot placed during the tutorial.
FestivalManager.StartedFestival = true;
FestivalManager.totalAttendeePopulation = 120;
FrameLoop.Run(20);
int spot = System.Array.IndexOf(town.parkingLot.spotsTaken, true);
Print("Traffic", "car parked at spot " + spot + ", " + Vector3.Distance(town.car.transform.position, town.parkingLot.spots[spot].position).ToString("0.0") + " from its centre"
    + ", kinematic " + town.car.GetComponent<Rigidbody>().isKinematic + ", script on " + town.car.enabled);

// Two garbage runs.
string runs = "";
for (int run = 1; run <= 2; run++)
{
    town.dumpster.wasteAmount = 80;
    town.truck.TakeOutTrash(town.dumpster, town.dumpster.transform.position);
    FrameLoop.Run(40);
    runs += " run " + run + ": dumpster waste " + town.dumpster.wasteAmount + ", truck back at depot "
        + (Vector3.Distance(town.truck.transform.position, town.truck.startTransform.position) == 0) + ";";
}
Print("Garbage truck", runs.Trim());

// The day-night clock: the pendulum stage plays its booked bands until it wears out, then is repaired.
NPCManager.currentMaintNPC.Add(town.worker);
while (DayNightCycle.currentHourActual != 12)
    FrameLoop.Step(0.1f);
string schedule = "";
for (int hour = 12; hour <= 18; hour++)
{
    if (hour == 17)
    {
        string broken = town.pendulum.stageName + " broke: health " + town.pendulum.mStageHealth + ", repair marker "
            + town.pendulum.stageRepairMarker.activeSelf + ", alert \"" + town.alertText.text + "\", awards " + string.Join(" ", AwardManager.earnedAwards);
        Town.Click(town.repairButton);
        Print("Stage wear and repair", broken + "; repaired: health " + town.pendulum.mStageHealth + ", marker " + town.pendulum.stageRepairMarker.activeSelf
            + ", alert shown " + town.alertPopup.activeSelf + ", worker heading to x " + town.worker.agent.destination.x);
    }
    schedule += " " + hour + ":00 " + (town.pendulum.bandObject.activeSelf ? town.pendulum.eventTimeStrings[hour - 12] : "off")
        + " (music " + (town.pendulum.audSrc.isPlaying ? town.pendulum.audSrc.clip.name : "off") + ", visitors at the show " + town.visitors.Count(v => v.atEvent) + ");";
    FrameLoop.Run(30);
}
Print("Stage schedule", schedule.Trim());

// Weather: rain spreads the mud overlays one at a time, clear weather takes them away.
string spread = "";
int mudOn = 0;
for (int frame = 0; frame < 20000 && mudOn < town.weather.mudOverlayObjects.Length; frame++)
{
    FrameLoop.Step(0.1f);
    int now = town.weather.mudOverlayObjects.Count(m => m.activeSelf);
    if (now != mudOn)
        spread += " " + now;
    mudOn = now;
}
for (int frame = 0; frame < 20000 && mudOn > 0; frame++)
{
    FrameLoop.Step(0.1f);
    mudOn = town.weather.mudOverlayObjects.Count(m => m.activeSelf);
}
Print("Weather", "in the rain the mud overlays on went" + spread + "; after clear weather " + mudOn + " (raining " + WeatherManager.RainOrSnow + ")");

static void Print(string job, string line)
{
    System.Console.WriteLine(job + ": " + line);
}
