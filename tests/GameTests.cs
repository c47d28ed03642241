// One test a job, through the game's scripts in the example's town scene, with frames through the
// engine stand-in's frame loop and clicks through the scene's buttons.
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PopulationEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so the constructor runs before every test; the
/// assembly attribute turns off parallel runs because all tests share the game's statics and the
/// frame loop's static lists of objects, invokes and routines.
/// </summary>
public class GameTests
{
    readonly Town town;

    // A fresh game: the statics as at launch, then the town scene.
    public GameTests()
    {
        // Loading a scene first runs FrameLoop.Clear, which marks the previous test's objects
        // destroyed and drops their pending invokes and coroutines, so nothing left from an
        // earlier test is stepped again.
        SceneManager.LoadScene("Town");
        FestivalManager.isInGameTutorial = FestivalManager.StartedFestival = false;
        FestivalManager.totalAttendeePopulation = 0;
        PlayerManager.mCurrentCash = 0;
        // Five entries, one per buyable stage, read against the five stage buttons, bought images
        // and timeline tabs in the buying tests.
        UpgradesManager.stagesBought = new bool[5];
        ParkingManager.amountofparkinglots = 0;
        DayNightCycle.currentHourActual = 0;
        NPCManager.currentMaintNPC.Clear();
        AwardManager.earnedAwards.Clear();
        // Input is static, so a test that failed while holding the button would otherwise leave it
        // down for the next one.
        Input.mouseButtons[0] = false;
        // A fixed seed makes every Random.Range and Random.value draw, such as a visitor's
        // waypoint pick, follow the same sequence on every run, so the timed assertions come out
        // the same each time.
        Random.InitState(1);
        // The town's behaviours are attached here but not yet awake; the first FrameLoop.Step
        // wakes them.
        town = Town.Build();
    }

    // The first frame; a player who has done the tutorial has its object off.
    void Begin(bool tutorial = false)
    {
        // Set before any frame runs: Step skips an object that is off, so its behaviours get no
        // Awake or Start, and switching on a behaviour that was never awoken sends no OnEnable, so
        // nothing runs early either way.
        town.tutorial.gameObject.SetActive(tutorial);
        // This frame sends Awake, OnEnable and Start to each behaviour on an active object, then
        // one Update, and leaves game time at 0.1 seconds.
        FrameLoop.Step(0.1f);
    }

    [Fact]
    public void LaunchLoadsTownForASavedPlayerAndMenuOtherwise()
    {
        // Two launches, each from a freshly loaded scene: a saved player name must lead to the
        // Town scene and an empty one to the Menu.
        foreach (string saved in new[] { "Alex", "" })
        {
            PlayerPrefs.SetString("PlayerName", saved);
            SceneManager.LoadScene("Launch");
            // Added after the load, the launcher is the scene's only object and is awoken and
            // started by the Step that follows.
            new GameObject("Launcher").AddComponent<StartScene>();
            FrameLoop.Step(0.1f);
            // LoadScene sets the active scene name at once, so it can be read right after the Step
            // that called it.
            Assert.Equal(saved == "" ? "Menu" : "Town", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void FadeOutDisablesTheImageAndStartFadeShowsItAgain()
    {
        Begin();
        // Run(1) plays ten frames of 0.1 seconds; by then the opening fade must have ended and
        // switched its image off.
        FrameLoop.Run(1);
        Assert.False(town.fade.m_Image.enabled);
        town.fade.StartFade();
        Assert.True(town.fade.m_Image.enabled);
        // 0.3 over 0.1 rounds to three frames, so the check lands partway through the fade, with
        // alpha strictly between clear and opaque.
        FrameLoop.Run(0.3f);
        Assert.InRange(town.fade.m_Image.color.a, 0.01f, 0.99f);
        FrameLoop.Run(1);
        Assert.False(town.fade.m_Image.enabled);
    }

    [Fact]
    public void PriceEditsReachTheVendorAndTentAndOnlyTheFirstAdvancesTheTutorial()
    {
        Begin(true);
        Town.Click(town.vendorTile);
        Town.Click(town.priceUp);
        Assert.Equal(6, town.vendor.foodPrice);
        // The first price edit moves the tutorial from stage 0 to 1; the tent edit that follows
        // must leave it at 1.
        Assert.Equal(1, town.tutorial.currentTutorialStage);
        Town.Click(town.tentTile);
        Town.Click(town.priceDown);
        Assert.Equal(9, town.tent.autographPrice);
        Assert.Equal("$9", town.priceEditor.itemCostText.text);
        Assert.Equal(1, town.tutorial.currentTutorialStage);
    }

    [Fact]
    public void PriceIsClampedTo1And1000()
    {
        Begin();
        // Both ends of the range: a step up from 1000 and a step down from 1 must each leave the
        // price unchanged.
        town.vendor.foodPrice = 1000;
        Town.Click(town.vendorTile);
        Town.Click(town.priceUp);
        Assert.Equal(1000, town.vendor.foodPrice);
        town.vendor.foodPrice = 1;
        Town.Click(town.vendorTile);
        Town.Click(town.priceDown);
        Assert.Equal(1, town.vendor.foodPrice);
    }

    [Fact]
    public void InfoPanelsShowMoneyStockAndUses()
    {
        Begin();
        town.tent.MoneyMade = 90;
        town.atm.amtUsed = 12;
        town.toilet.AmtUsed = 31;
        Town.Click(town.tentTile);
        Town.Click(town.atmTile);
        Town.Click(town.portoTile);
        // One frame runs after the clicks before any panel text is read.
        FrameLoop.Step(0.1f);
        Assert.Equal("Money Made: $90", town.tileInfo.moneyMadeUI.text);
        Assert.Equal("# Used: 12", town.atmInfo.amtUsedText.text);
        Assert.Equal("# Used: 31", town.portoInfo.amtUsedText.text);

        town.vendor.MoneyMade = 240;
        // Index 1 of currentFoodsBought holds the stock the vendor panel is expected to show as
        // its inventory.
        town.tileInfo.foodMan.currentFoodsBought[1] = 35;
        Town.Click(town.vendorTile);
        FrameLoop.Step(0.1f);
        Assert.Equal("Burger Stand", town.tileInfo.titleNameUI.text);
        Assert.Equal("Money Made: $240", town.tileInfo.moneyMadeVendUI.text);
        Assert.Equal("Inventory: 35", town.tileInfo.inventoryVendUI.text);

        // The tent's takings change after its panel was first shown, so reopening it must show
        // 120, not the earlier 90.
        town.tent.MoneyMade = 120;
        Town.Click(town.tentTile);
        FrameLoop.Step(0.1f);
        Assert.Equal("Money Made: $120", town.tileInfo.moneyMadeUI.text);
    }

    [Fact]
    public void TutorialRunsFromStartToEndAndWaitsForFourBookedSlots()
    {
        PlayerManager.mCurrentCash = 50000;
        Begin(true);
        // Run(4.8f) is 48 frames, so counting the first frame 4.9 seconds have passed and the
        // tutorial must still be at stage 0; three more frames reach 5.2 seconds and stage 1, so
        // its first step falls between the two.
        FrameLoop.Run(4.8f);
        Assert.Equal(0, town.tutorial.currentTutorialStage);
        FrameLoop.Run(0.3f);
        Assert.Equal(1, town.tutorial.currentTutorialStage);
        // Each call plays the current tutorial stage; the loop stops at stage 13, where the
        // tutorial waits on booked slots.
        while (town.tutorial.currentTutorialStage < 13)
            town.PlayTutorialStage();

        // Three booked slots plus a further second of frames leave the tutorial at 13; only the
        // fourth booking followed by one frame moves it to 14.
        town.Book(1);
        town.Book(2);
        town.Book(4);
        FrameLoop.Run(1);
        Assert.Equal(13, town.tutorial.currentTutorialStage);
        town.Book(5);
        FrameLoop.Step(0.1f);
        Assert.Equal(14, town.tutorial.currentTutorialStage);

        // The remaining stages are played to the end, after which tutorial mode is off, every
        // stage, bottom, talent and festival button can be used and camera rotation is back on.
        while (town.tutorial.currentTutorialStage < 36)
            town.PlayTutorialStage();
        Assert.False(FestivalManager.isInGameTutorial);
        Assert.All(town.tutorial.stageButtons.Concat(town.tutorial.bottomButtons).Concat(town.tutorial.talentButtons), b => Assert.True(b.interactable));
        Assert.True(town.tutorial.startFestBtn.interactable);
        Assert.True(BE.MobileRTSCam.rotationOn);
        // The save file at SaveManager.SavePath is read back with an anonymous template whose
        // didTutorial starts false, so a true here can only come from the file.
        Assert.True(JsonConvert.DeserializeAnonymousType(File.ReadAllText(SaveManager.SavePath), new { didTutorial = false }).didTutorial);
        Assert.True(town.tutorial.gameObject.activeSelf);
        // The tutorial object is still on just after the end and must switch itself off within the
        // next 90 frames.
        FrameLoop.Run(9);
        Assert.False(town.tutorial.gameObject.activeSelf);
    }

    [Fact]
    public void GarbageTruckEmptiesTheDumpsterAndReturnsOnTwoRunsInARow()
    {
        Begin();
        // Two runs in a row check that a truck that has come back can be sent out again.
        for (int run = 0; run < 2; run++)
        {
            town.dumpster.wasteAmount = 80;
            town.truck.TakeOutTrash(town.dumpster, town.dumpster.transform.position);
            // 400 frames of 0.1 seconds; MoveTowards returns the target itself once it is within
            // one frame's step, so an agent that has arrived sits exactly on it and the exact
            // position comparison can pass.
            FrameLoop.Run(40);
            Assert.Equal(0, town.dumpster.wasteAmount);
            Assert.Equal(town.truck.startTransform.position, town.truck.transform.position);
        }
    }

    [Fact]
    public void CarLoopsThenParksThroughBothEntrancesOnAFreeSpot()
    {
        Begin();
        // Up to 100 frames are played until the car's height is no longer 0; it must then sit on
        // the first loop point at height 0.1.
        for (int frame = 0; frame < 100 && town.car.transform.position.y == 0; frame++)
            FrameLoop.Step(0.1f);
        Vector3 start = town.carPoints[0].position;
        Assert.Equal(new Vector3(start.x, 0.1f, start.z), town.car.transform.position);

        FestivalManager.StartedFestival = true;
        FestivalManager.totalAttendeePopulation = 50;
        // Spot 1 is marked taken before the lot is switched on; a lot that was never awoken gets
        // Awake and Start, and with Start its count in ParkingManager.amountofparkinglots, on the
        // next frame.
        town.parkingLot.spotsTaken[1] = true;
        town.parkingLot.gameObject.SetActive(true);
        bool[] passed = new bool[2];
        // Thirty seconds of frames; an entrance counts as passed if the car comes within 2 units
        // of it on any frame, so the route is checked without fixing its timing.
        for (int frame = 0; frame < 300; frame++)
        {
            FrameLoop.Step(0.1f);
            passed[0] |= Vector3.Distance(town.car.transform.position, town.car.parkManager.entrancePoint.position) < 2;
            passed[1] |= Vector3.Distance(town.car.transform.position, town.car.parkManager.entrancePoint2.position) < 2;
        }
        Assert.Equal(new[] { true, true }, passed);
        // With spot 1 taken, the car must take and mark spot 0, end within 2 units of it, and be
        // left kinematic with its driving behaviour disabled.
        Assert.True(town.parkingLot.spotsTaken[0]);
        Assert.True(Vector3.Distance(town.car.transform.position, town.parkingLot.spots[0].position) < 2);
        Assert.True(town.car.GetComponent<Rigidbody>().isKinematic);
        Assert.False(town.car.enabled);
    }

    [Fact]
    public void StageSchedulePlaysBookedBandsOnTheHour()
    {
        Begin();
        // The clock starts at hour 11, and talent 2 is booked into slots 0 and 1 of the shown
        // stage.
        DayNightCycle.currentHourActual = 11;
        Town.Click(town.tutorial.talentButtons[2]);
        town.Book(0);
        town.Book(1);
        StageInformation stage = town.pendulum;

        // After 30 seconds the band plays: band and lights on, each light following, the clip is
        // music entry 2 to match the chosen talent, and every visitor heads for the stage's area,
        // compared exactly through Vector3.Equals.
        FrameLoop.Run(30);
        Assert.True(stage.bandObject.activeSelf);
        Assert.All(stage.lightObjects, l => Assert.True(l.activeSelf && l.GetComponent<LeadLight>().following));
        Assert.True(stage.audSrc.isPlaying);
        Assert.Same(town.festMan.musicSounds[2], stage.audSrc.clip);
        Assert.All(town.visitors, v => Assert.True(v.atEvent && v.agent.destination.Equals(stage.AreasToGoTo.position)));

        // After sixty seconds the clock has reached 13 and the band is still on.
        FrameLoop.Run(30);
        Assert.Equal(13, DayNightCycle.currentHourActual);
        Assert.True(stage.bandObject.activeSelf && stage.audSrc.isPlaying);

        // Another 30 seconds on, with only two slots booked, the show has stopped and each
        // visitor's destination is one of its own waypoints, the set NPCWaypoint.ResetRandom draws
        // from.
        FrameLoop.Run(30);
        Assert.False(stage.bandObject.activeSelf || stage.audSrc.isPlaying || stage.lightObjects[0].activeSelf);
        Assert.All(town.visitors, v => Assert.False(v.atEvent));
        Assert.All(town.visitors, v => Assert.Contains(v.agent.destination, v.GetComponent<NPCWaypoint>().waypoints.Select(w => w.position)));
    }

    [Fact]
    public void WornStageBreaksAndIsRepairedOnlyWithAWorker()
    {
        Begin();
        DayNightCycle.currentHourActual = 11;
        Town.Click(town.tutorial.talentButtons[0]);
        // Talent 0 fills slots 0 to 4; within the 1350 frames that follow, the stage's health is
        // expected to reach 0.
        for (int slot = 0; slot < 5; slot++)
            town.Book(slot);
        StageInformation stage = town.pendulum;
        FrameLoop.Run(135);
        Assert.Equal(0, stage.mStageHealth);
        Assert.True(stage.stageRepairMarker.activeSelf);
        Assert.True(town.alertPopup.activeSelf);
        // RandomEvents.ShowStageAlert writes the stage name followed by " has broken down!", so
        // the name appears in the alert text.
        Assert.Contains("Pendulum", town.alertText.text);
        Assert.Contains("FirstStageBreakdown", AwardManager.earnedAwards);
        Assert.False(stage.bandObject.activeSelf || stage.audSrc.isPlaying);

        // With no maintenance worker listed, the repair click must change nothing.
        Town.Click(town.repairButton);
        Assert.True(stage.stageRepairMarker.activeSelf);
        Assert.Equal(0, stage.mStageHealth);

        // Once a worker is in NPCManager.currentMaintNPC, the same click restores health to 1,
        // hides the marker, closes the alert and sends that worker to the stage's repair position.
        NPCManager.currentMaintNPC.Add(town.worker);
        Town.Click(town.repairButton);
        Assert.Equal(1, stage.mStageHealth);
        Assert.False(stage.stageRepairMarker.activeSelf);
        Assert.False(town.alertPopup.activeSelf);
        Assert.Equal(stage.repairMainManPosition.position, town.worker.agent.destination);
    }

    [Fact]
    public void TabMenuOpensOnTheFirstTabAndShowsOnlyTheChosenOne()
    {
        Begin();
        // The bottom button opens the misc menu, and one frame runs before a tab is chosen.
        Town.Click(town.tutorial.bottomButtons[0]);
        FrameLoop.Step(0.1f);
        Town.Click(town.tabButtons[2]);
        // Only the chosen tab's item is on; its button shows the selected sprite and its text is
        // white, while the other texts are grey.
        Assert.Equal(new[] { false, false, true }, town.tabMenu.tabItems.Select(t => t.activeSelf));
        Assert.Equal(new[] { "Tab", "Tab", "Tab Selected" }, town.tabMenu.btnImages.Select(i => i.sprite.name));
        Assert.Equal(Color.white, town.tabMenu.tabTexts[2].color);
        Assert.Equal(Color.grey, town.tabMenu.tabTexts[0].color);

        Town.Click(town.closeMiscButton);
        // Closing and reopening must return to the first tab, not the one chosen before.
        Town.Click(town.tutorial.bottomButtons[0]);
        Assert.Equal(new[] { true, false, false }, town.tabMenu.tabItems.Select(t => t.activeSelf));
    }

    [Fact]
    public void TalentSelectMovesTheHighlightAndSetTalentBooksTheSlot()
    {
        Begin();
        Town.Click(town.tutorial.talentButtons[0]);
        // Choosing talent 3 after talent 0 must hide the first highlight and show the new one, as
        // ChooseATalent switches off the highlight it held.
        Town.Click(town.tutorial.talentButtons[3]);
        Assert.False(town.talents[0].highlight.activeSelf);
        Assert.True(town.talents[3].highlight.activeSelf);
        // Booking slot 5 must store talent 3's name and number there through SetTalent; slot 4,
        // never booked, must still read an empty string.
        town.Book(5);
        Assert.Equal("Velvet Owls", town.pendulum.eventTimeStrings[5]);
        Assert.Equal(3, town.pendulum.eventBandNumber[5]);
        Assert.Equal("", town.pendulum.eventTimeStrings[4]);
    }

    /// <summary>
    /// Camera.ScreenPointToRay maps screen x to world x and screen y to world z, so putting the
    /// tile's x and z into the mouse position aims the downward ray at the tile's centre; one frame
    /// then lets the raycast behaviour act on it.
    /// </summary>
    void MouseOver(TileProperty tile)
    {
        Input.mousePosition = new Vector3(tile.transform.position.x, tile.transform.position.z, 0);
        FrameLoop.Step(0.1f);
    }

    [Fact]
    public void RaycastDragsTheObjectOverTilesOutlinesAndStopsOverUI()
    {
        Begin();
        TileProperty[] tiles = town.tiles;
        // The left button is held while the pointer crosses tiles 0, 1 and 2, one frame each.
        Input.mouseButtons[0] = true;
        MouseOver(tiles[0]);
        MouseOver(tiles[1]);
        MouseOver(tiles[2]);
        Assert.Equal(tiles[2].transform.position, town.raycast.objectToMove.transform.position);
        // Only the tile under the pointer is green; the tiles passed over are back to Normal.
        Assert.Equal(new[] { "Normal", "Normal", "Green", "Normal" }, tiles.Select(t => t.rendererProp.material.name));
        Assert.True(tiles[2].selected);

        // With the pointer over UI, moving to tile 3 must neither drag the object nor select the
        // tile.
        town.eventSystem.pointerOverUI = true;
        MouseOver(tiles[3]);
        Assert.Equal(tiles[2].transform.position, town.raycast.objectToMove.transform.position);
        Assert.False(tiles[3].selected);

        town.eventSystem.pointerOverUI = false;
        Input.mouseButtons[0] = false;
        town.raycast.objectToMove = null;
        // With the button up and nothing held, hovering gives tile 3 the Selected material.
        MouseOver(tiles[3]);
        Assert.Equal("Selected", tiles[3].rendererProp.material.name);
    }

    [Fact]
    public void TileSnapshotRestoresTheTileAlsoThroughJson()
    {
        Begin();
        TileProperty tile = town.tiles[0];
        tile.tileUsed = true;
        tile.objectOn = 3;
        tile.objectRotation = Quaternion.Euler(0, 90, 0);
        tile.objectPosition = new Vector3(1, 2, 3);
        // The snapshot taken by SetValues is sent through JSON and back, then the live fields are
        // wiped, so ReloadValues can only restore them from the deserialized copy.
        tile.SetValues();
        tile.properties = JsonConvert.DeserializeObject<TileProperty.myProp>(JsonConvert.SerializeObject(tile.properties));
        tile.tileUsed = false;
        tile.objectOn = -1;
        tile.objectRotation = Quaternion.Euler(0, 0, 0);
        tile.objectPosition = new Vector3(0, 0, 0);
        tile.ReloadValues();
        Assert.True(tile.tileUsed);
        Assert.Equal(3, tile.objectOn);
        // Quaternion equality compares the kept Euler angles field by field, so (0, 90, 0) must
        // come back exactly.
        Assert.Equal(Quaternion.Euler(0, 90, 0), tile.objectRotation);
        Assert.Equal(new Vector3(1, 2, 3), tile.objectPosition);
    }

    [Fact]
    public void MenusToggleSettingsAndOpenAndCloseMisc()
    {
        Begin();
        Town.Click(town.settingsButton);
        Assert.True(town.uiMan.SettingsObject.activeSelf);
        // A second click on the settings button closes what the first click opened.
        Town.Click(town.settingsButton);
        Assert.False(town.uiMan.SettingsObject.activeSelf);
        Town.Click(town.tutorial.bottomButtons[0]);
        // Two clicks on the misc button leave the popup open, so it does not toggle; only the
        // close button hides it.
        Town.Click(town.tutorial.bottomButtons[0]);
        Assert.True(town.uiMan.miscPopup.activeSelf);
        Town.Click(town.closeMiscButton);
        Assert.False(town.uiMan.miscPopup.activeSelf);
    }

    [Fact]
    public void BuyingAStageNamesItTakesThePriceAndShowsIt()
    {
        Begin();
        PlayerManager.mCurrentCash = 20000;
        // With 20000 cash, buying stage 1 must leave 5000, a price of 15000; the stage gets its
        // name, its button locks, its bought image and object show, and only timeline tab 1 is on,
        // as UpdateStages sets each tab from stagesBought.
        Town.Click(town.upgrades.stageButtons[1]);
        Assert.Equal("Funhouse", town.boughtStages[1].stageName);
        Assert.Equal(5000, PlayerManager.mCurrentCash);
        Assert.False(town.upgrades.stageButtons[1].interactable);
        Assert.True(town.upgrades.boughtImages[1].activeSelf);
        Assert.True(town.boughtStages[1].gameObject.activeSelf);
        Assert.Equal(new[] { false, true, false, false, false }, town.timeline.timelineTabs.Select(t => t.activeSelf));
        Assert.True(town.festMan.stageEditPopup.activeSelf && town.festMan.windowOpen);
        Assert.False(town.upgrades.notEnoughMoney.activeSelf);
    }

    [Fact]
    public void BuyingWithoutTheCashOrTwiceShowsTheMessageAndRefreshRestoresButtons()
    {
        Begin();
        // At 14999 the stage 0 purchase is refused: the message shows, and the flag, the stage
        // object and the cash stay as they were.
        PlayerManager.mCurrentCash = 14999;
        Town.Click(town.upgrades.stageButtons[0]);
        Assert.True(town.upgrades.notEnoughMoney.activeSelf);
        Assert.False(UpgradesManager.stagesBought[0] || town.boughtStages[0].gameObject.activeSelf);
        Assert.Equal(14999, PlayerManager.mCurrentCash);

        town.upgrades.notEnoughMoney.SetActive(false);
        PlayerManager.mCurrentCash = 40000;
        Town.Click(town.upgrades.stageButtons[3]);
        Assert.False(town.upgrades.notEnoughMoney.activeSelf);
        // The tutorial's end unlocks every stage button, the bought ones too.
        town.upgrades.stageButtons[3].interactable = true;
        // Buying the already bought stage 3 again shows the message and must not charge twice:
        // 40000 less one price of 15000 leaves 25000.
        Town.Click(town.upgrades.stageButtons[3]);
        Assert.True(town.upgrades.notEnoughMoney.activeSelf);
        Assert.Equal(25000, PlayerManager.mCurrentCash);

        // The refresh locks only the bought stage 3 and shows only its bought image.
        UpgradesManager.UpdatePurchasedStages();
        Assert.Equal(new[] { true, true, true, false, true }, town.upgrades.stageButtons.Select(b => b.interactable));
        Assert.Equal(new[] { false, false, false, true, false }, town.upgrades.boughtImages.Select(i => i.activeSelf));
    }

    [Fact]
    public void RainSpreadsMudOneAtATimeAndClearWeatherRemovesIt()
    {
        Begin();
        GameObject[] mud = town.weather.mudOverlayObjects;
        int on = 0;
        // Up to 20000 frames, about 2000 seconds, are played until every mud overlay is on; in
        // each frame the count may rise by at most one while it rains or snows and fall by at most
        // one otherwise.
        for (int frame = 0; frame < 20000 && on < mud.Length; frame++)
        {
            FrameLoop.Step(0.1f);
            int now = mud.Count(m => m.activeSelf);
            Assert.InRange(now - on, WeatherManager.RainOrSnow ? 0 : -1, WeatherManager.RainOrSnow ? 1 : 0);
            on = now;
        }
        Assert.Equal(mud.Length, on);
        // Frames then run until every overlay is off, after which the weather must be clear.
        for (int frame = 0; frame < 20000 && on > 0; frame++)
        {
            FrameLoop.Step(0.1f);
            on = mud.Count(m => m.activeSelf);
        }
        Assert.Equal(0, on);
        Assert.False(WeatherManager.RainOrSnow);
    }
}
