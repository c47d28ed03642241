// The town scene as a Unity scene file would hold it: objects with the game's components, their
// fields wired as the inspector would wire them, and buttons wired to the scene's handlers.
using System.Linq;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using PopulationEngine;

/// <summary>
/// Keeps a handle on each object Build wires up, so callers can click the scene's buttons and read
/// its objects afterwards. Cash, the hour, awards and workers live in static fields of the game's
/// classes, so they are shared by every Town and are not reset by a new Build.
/// </summary>
public class Town
{
    public FestivalManager festMan;
    public GameTutorial tutorial;
    public Button tutorialNext;
    public UpgradesManager upgrades;
    public TimelineCoordinator timeline;
    public TalentSelect[] talents;
    public StageInformation pendulum;
    public StageInformation[] boughtStages;
    public StageRepair stageRepair;
    public Button repairButton;
    public GameObject alertPopup;
    public Text alertText;
    public NPCMotor[] visitors;
    public NPCMotor worker;
    public WeatherManager weather;
    public UIManager uiMan;
    public Button settingsButton;
    public Button closeMiscButton;
    public TabMenu tabMenu;
    public Button[] tabButtons;
    public FadeOut2 fade;
    public FoodVendorPrices priceEditor;
    public Button priceUp;
    public Button priceDown;
    public TilePropInfo tileInfo;
    public VendorProperties vendor;
    public AutographTent tent;
    public Button vendorTile;
    public Button tentTile;
    public TileATMInfo atmInfo;
    public TilePortoInfo portoInfo;
    public ATM_machine atm;
    public PortableToilet toilet;
    public Button atmTile;
    public Button portoTile;
    public GarbageTruck truck;
    public DumpsterFill dumpster;
    public SimpleTraffic car;
    public Transform[] carPoints;
    public ParkingLot parkingLot;
    public TestRaycast raycast;
    public TileProperty[] tiles;
    public EventSystem eventSystem;

    /// <summary>
    /// Each object starts at height zero, with x and z read as a ground position. An inactive
    /// object is switched off before it is returned, so hidden panels, markers and stages ask for
    /// active false here instead of being toggled afterwards.
    /// </summary>
    public static GameObject Make(string name, float x = 0, float z = 0, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The names take a space and an index, so MakeMany("Tutorial Arrow", 8, false) gives Tutorial
    /// Arrow 0 to Tutorial Arrow 7, all hidden at the origin.
    /// </summary>
    static GameObject[] MakeMany(string name, int count, bool active = true)
    {
        return Enumerable.Range(0, count).Select(i => Make(name + " " + i, 0, 0, active)).ToArray();
    }

    static Text MakeText(string name)
    {
        return Make(name).AddComponent<Text>();
    }

    // A UI button: an Image with a Button, and the scene's handler on its onClick.
    static Button MakeButton(string name, UnityAction handler = null)
    {
        // The Image is added before the Button so that ImageOf can find it later. The handler is
        // registered the way a saved scene registers it, so onClick.Invoke in Click reaches it. A
        // button made without a handler has no listener of its own.
        GameObject g = Make(name);
        g.AddComponent<Image>();
        Button button = g.AddComponent<Button>();
        if (handler != null)
            UnityEventTools.AddPersistentListener(button.onClick, handler);
        return button;
    }

    static Button[] MakeButtons(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => MakeButton(name + " " + i)).ToArray();
    }

    /// <summary>
    /// Returns the Image that MakeButton put beside the Button. That Image is what the tutorial and
    /// the tab menu receive as a button's image.
    /// </summary>
    static Image ImageOf(Button button)
    {
        return button.GetComponent<Image>();
    }

    // The player's click: a button that is not interactable ignores it.
    public static void Click(Button button)
    {
        // Invoke runs every listener on onClick, but only when interactable holds. A button whose
        // interactable flag is cleared swallows the click silently, with no error, and this is how
        // locked buttons keep their lock.
        if (button.interactable)
            button.onClick.Invoke();
    }

    static StageInformation MakeStage(string name, float x, bool active)
    {
        // The name is used twice: once as the object's name and once as stageName. Example for
        // Pendulum at x 200: the crowd area sits at (200, 0, 10) and the repair position at (205,
        // 0, 0).
        GameObject g = Make(name, x, 0, active);
        StageInformation stage = g.AddComponent<StageInformation>();
        stage.stageName = name;
        stage.audSrc = g.AddComponent<AudioSource>();
        // The band and both lights start hidden. Each LeadLight targets the band object but only
        // turns toward it once its following flag is set.
        stage.bandObject = Make(name + " Band", x, 0, false);
        stage.lightObjects = MakeMany(name + " Light", 2, false);
        foreach (GameObject light in stage.lightObjects)
            light.AddComponent<LeadLight>().target = stage.bandObject.transform;
        stage.AreasToGoTo = Make(name + " Crowd Area", x, 10).transform;
        stage.stageRepairMarker = Make(name + " Repair Marker", x, 0, false);
        stage.repairMainManPosition = Make(name + " Repair Position", x + 5, 0).transform;
        return stage;
    }

    static NavMeshAgent MakeAgent(string name, float x, float z, float speed)
    {
        // The speed is set right after the agent is added. It is the only thing that differs
        // between walkers (5), the car (10, set separately) and the truck (20).
        NavMeshAgent agent = Make(name, x, z).AddComponent<NavMeshAgent>();
        agent.speed = speed;
        return agent;
    }

    static Transform[] Points(string name, params float[] xz)
    {
        // The numbers are read as x, z pairs, and integer division drops an odd trailing value.
        // Points("Spot", 170, 140, 170, 160) gives Spot 0 at (170, 0, 140) and Spot 1 at (170, 0,
        // 160).
        return Enumerable.Range(0, xz.Length / 2).Select(i => Make(name + " " + i, xz[2 * i], xz[2 * i + 1]).transform).ToArray();
    }

    public static Town Build()
    {
        // Sections are built in dependency order. The manager and stages come first because the
        // clock, timeline, upgrades and tutorial all take references to them. The tutorial comes
        // last because it gathers buttons from every other section.
        Town town = new Town();
        town.eventSystem = Make("EventSystem").AddComponent<EventSystem>();

        // The manager object and the festival's stages.
        GameObject manager = Make("Manager");
        // The festival, player, save, award, NPC, food, upgrade and weather components all sit on
        // this one tagged object, so a lookup by the tag reaches each of them.
        manager.tag = "Manager";
        FestivalManager festMan = town.festMan = manager.AddComponent<FestivalManager>();
        PlayerManager player = manager.AddComponent<PlayerManager>();
        manager.AddComponent<SaveManager>();
        manager.AddComponent<AwardManager>();
        manager.AddComponent<NPCManager>();
        FoodManager foodMan = manager.AddComponent<FoodManager>();
        // Four entries cover vendor numbers 0 to 3. The burger stand below has vendorNumber 1,
        // which is the entry the run script sets to 35.
        foodMan.currentFoodsBought = new int[4];
        // Eleven clips, named Band Song 0 to Band Song 10, are created in memory with names only.
        festMan.musicSounds = Enumerable.Range(0, 11).Select(i => new AudioClip { name = "Band Song " + i }).ToArray();
        festMan.stageEditPopup = Make("Stage Edit Popup", 0, 0, false);
        festMan.parkingPopup = Make("Parking Popup");

        // The Pendulum is active from the start at x 200. The five buyable stages sit hidden at x
        // 300, 400, 500, 600 and 700, in stageNames order; for example, Funhouse at index 1 is at
        // x 400.
        town.pendulum = festMan.stageInfo_Pendulum = MakeStage("Pendulum", 200, true);
        string[] stageNames = { "Big Top", "Funhouse", "Large Stage", "Large Stage Alt", "Funhouse Alt" };
        town.boughtStages = stageNames.Select((n, i) => MakeStage(n, 300 + 100 * i, false)).ToArray();
        festMan.stage_BigTop = town.boughtStages[0].gameObject;
        festMan.stage_Funhouse = town.boughtStages[1].gameObject;
        festMan.stage_Large = town.boughtStages[2].gameObject;
        festMan.stage_Large_alt = town.boughtStages[3].gameObject;
        festMan.stage_Funhouse_Alt = town.boughtStages[4].gameObject;

        DayNightCycle clock = manager.AddComponent<DayNightCycle>();
        // DayNightCycle.Update adds deltaTime until 30 seconds build up. At 0.1-second steps that
        // is about 300 steps per hour. The remainder is carried over, not dropped.
        clock.secondsPerHour = 30;
        // The hour change calls UpdateBandPlaying directly on every entry here. That includes
        // stages still hidden, not just the Pendulum.
        clock.stages = new[] { town.pendulum }.Concat(town.boughtStages).ToArray();

        // Visitors wander between waypoints and gather at the pendulum stage's shows.
        Transform[] wander = Points("Wander Point", 150, 50, 250, 50, 200, -50);
        town.visitors = Enumerable.Range(0, 3).Select(i =>
        {
            // The visitors start at x 200, 205 and 210 with z 30. NPCMotor and NPCWaypoint share
            // the same agent, so wandering and AlertNPCToStage, which sets atEvent and a new
            // destination, both steer one agent.
            NavMeshAgent agent = MakeAgent("Visitor " + i, 200 + 5 * i, 30, 5);
            NPCMotor motor = agent.gameObject.AddComponent<NPCMotor>();
            motor.agent = agent;
            NPCWaypoint waypoint = agent.gameObject.AddComponent<NPCWaypoint>();
            waypoint.agent = agent;
            waypoint.waypoints = wander;
            return motor;
        }).ToArray();
        // Only the Pendulum's curNPCmotors list is filled. The bought stages keep whatever list
        // they were created with.
        town.pendulum.curNPCmotors.AddRange(town.visitors);
        // The worker is not put into NPCManager.currentMaintNPC here. SendMaintainenanceWorker
        // reads index 0 directly, so that list needs at least one worker before any repair sends
        // one; an empty list makes the index throw.
        town.worker = MakeAgent("Maintenance Worker", 180, -20, 5).gameObject.AddComponent<NPCMotor>();
        town.worker.agent = town.worker.GetComponent<NavMeshAgent>();

        RandomEvents randomEvents = Make("Random Events").AddComponent<RandomEvents>();
        town.alertPopup = randomEvents.alertPopup = Make("Stage Alert", 0, 0, false);
        town.alertText = randomEvents.alertText = MakeText("Stage Alert Text");
        town.stageRepair = Make("Stage Repair").AddComponent<StageRepair>();
        town.stageRepair.stageInfo = town.pendulum;
        // The repair button calls StageRepair.RepairStage, and that StageRepair is bound to the
        // Pendulum only.
        town.repairButton = MakeButton("Repair Button", town.stageRepair.RepairStage);

        // Talent booking.
        TimelineCoordinator timeline = town.timeline = Make("Timeline").AddComponent<TimelineCoordinator>();
        // The timeline edits the Pendulum's slots. Its five tabs start hidden.
        timeline.stageInfo = town.pendulum;
        timeline.timelineTabs = MakeMany("Timeline Tab", 5, false);
        string[] talentNames = { "Halla Boys", "Tin Drums", "Lucky Stars", "Velvet Owls", "DJ Mops", "Cold Toast", "Paper Kites", "Neon Goats", "The Sleepers", "Brass Attic", "Moon Circus", "Jake Scribb" };
        // talNumber follows talentNames order: 0 is Halla Boys and 11 is Jake Scribb. This is why
        // talentHallaBoys and jakeScribb take talentButtons[0] and [11] below.
        town.talents = talentNames.Select((n, i) =>
        {
            TalentSelect talent = Make("Talent " + n).AddComponent<TalentSelect>();
            talent.coord = timeline;
            talent.talName = n;
            talent.talNumber = i;
            talent.highlight = Make("Talent Highlight " + i, 0, 0, false);
            return talent;
        }).ToArray();
        Button[] talentButtons = town.talents.Select(t => MakeButton("Talent Button " + t.talName, t.SetCurTalent)).ToArray();
        // Each lambda captures its own Select index. Stage Time 13 calls SelectTime(1), matching
        // the run script's reading of eventTimeStrings index i as hour 12 + i.
        Button[] stageTimes = Enumerable.Range(0, 12).Select(i => MakeButton("Stage Time " + (12 + i), () => timeline.SelectTime(i))).ToArray();
        Button selectBtnTalSet = MakeButton("Select Talent", timeline.SetTalent);

        // Stage purchases.
        UpgradesManager upgrades = town.upgrades = manager.AddComponent<UpgradesManager>();
        upgrades.mFestManager = festMan;
        upgrades.mPlayManager = player;
        upgrades.timeCoord = timeline;
        upgrades.stageNames = stageNames;
        // Buy Stage i calls BuyAStage(i). The same stageNames array that named the five stages is
        // handed to the upgrades manager.
        upgrades.stageButtons = Enumerable.Range(0, 5).Select(i => MakeButton("Buy Stage " + i, () => upgrades.BuyAStage(i))).ToArray();
        upgrades.boughtImages = MakeMany("Bought Image", 5, false);
        upgrades.notEnoughMoney = Make("Not Enough Money", 0, 0, false);

        // Menus: the construct window is the misc popup, with three tabs.
        UIManager uiMan = town.uiMan = Make("Canvas").AddComponent<UIManager>();
        // The settings window and the construct window both start hidden. The construct window
        // carries the TabMenu.
        uiMan.SettingsObject = Make("Settings", 0, 0, false);
        town.settingsButton = MakeButton("Settings Button", uiMan.SettingsMenu);
        town.closeMiscButton = MakeButton("Close Construct", uiMan.CloseMisc);
        uiMan.miscPopup = Make("Construct Window", 0, 0, false);
        TabMenu tabMenu = town.tabMenu = uiMan.miscPopup.AddComponent<TabMenu>();
        // Tab buttons, btnImages, tabItems and tabTexts are parallel arrays of three, so index i
        // in each refers to the same tab. The panels start active.
        town.tabButtons = Enumerable.Range(0, 3).Select(i => MakeButton("Construct Window Tab " + i, () => tabMenu.UpdateTabSelected(i))).ToArray();
        tabMenu.btnImages = town.tabButtons.Select(ImageOf).ToArray();
        tabMenu.tabItems = MakeMany("Construct Panel", 3);
        tabMenu.tabTexts = Enumerable.Range(0, 3).Select(i => MakeText("Construct Tab Text " + i)).ToArray();
        tabMenu.selSprite = new Sprite { name = "Tab Selected" };
        tabMenu.regSprite = new Sprite { name = "Tab" };
        tabMenu.tabOnCol = Color.white;
        tabMenu.tabOffCol = Color.grey;
        // Of the twelve bottom buttons, only index 0 gets a handler, MiscMenu. Tutorial stage 26
        // and the run script click it to open the construct window. Index 1 and index 11 supply
        // the concession and stages images.
        Button[] bottomButtons = MakeButtons("Bottom Button", 12);
        UnityEventTools.AddPersistentListener(bottomButtons[0].onClick, uiMan.MiscMenu);

        // The Image is added before FadeOut2, on the same object. m_Color2 starts white with alpha
        // 1, and the run script treats an alpha at or below 0 as the fade having finished.
        town.fade = Make("Fade").AddComponent<Image>().gameObject.AddComponent<FadeOut2>();
        town.fade.m_Color2 = Color.white;
        Make("Sale Item").AddComponent<SellItem>().description = MakeText("Sale Item Description");

        // Vendors, tents and facilities, and the panels that show them.
        town.vendor = Make("Burger Stand", 40, 40).AddComponent<VendorProperties>();
        town.vendor.title = "Burger Stand";
        town.vendor.itemNameString = "Burger";
        town.vendor.foodPrice = 5;
        town.vendor.vendorNumber = 1;
        town.tent = Make("Autograph Tent", 40, 60).AddComponent<AutographTent>();
        town.tent.title = "Autograph Tent";
        town.tent.itemNameString = "Autograph";
        town.tent.autographPrice = 10;
        FoodVendorPrices priceEditor = town.priceEditor = Make("Price Editor").AddComponent<FoodVendorPrices>();
        priceEditor.itemCostText = MakeText("Item Cost");
        priceEditor.itemNameTxt = MakeText("Item Name");
        priceEditor.festMan = festMan;
        town.priceUp = MakeButton("Price Up", priceEditor.IncreaseItemCost);
        town.priceDown = MakeButton("Price Down", priceEditor.DecreaseItemCost);
        TilePropInfo tileInfo = town.tileInfo = Make("Tile Info").AddComponent<TilePropInfo>();
        tileInfo.titleNameUI = MakeText("Title");
        tileInfo.moneyMadeUI = MakeText("Money Made");
        tileInfo.moneyMadeVendUI = MakeText("Vendor Money Made");
        tileInfo.inventoryVendUI = MakeText("Vendor Inventory");
        // TilePropInfo receives this same FoodVendorPrices as vendPriceEditScript, so the tile
        // buttons and the price buttons reach one editor.
        tileInfo.vendPriceEditScript = priceEditor;
        tileInfo.foodMan = foodMan;
        // The lambda reads town.vendor when the button is clicked, not when it is built. If the
        // field were reassigned later, the click would use the new vendor.
        town.vendorTile = MakeButton("Burger Stand Tile", () => tileInfo.SetProperties(town.vendor));
        town.tentTile = MakeButton("Autograph Tent Tile", () => tileInfo.SetAutoProperties(town.tent));
        town.atm = Make("ATM", 60, 40).AddComponent<ATM_machine>();
        town.toilet = Make("Portable Toilet", 60, 60).AddComponent<PortableToilet>();
        town.atmInfo = Make("ATM Info").AddComponent<TileATMInfo>();
        town.atmInfo.amtUsedText = MakeText("ATM Used");
        town.portoInfo = Make("Toilet Info").AddComponent<TilePortoInfo>();
        town.portoInfo.amtUsedText = MakeText("Toilet Used");
        // Like the vendor tiles, these read town.atm and town.toilet at click time and pass them
        // to their info panels.
        town.atmTile = MakeButton("ATM Tile", () => town.atmInfo.SetATMInfoShow(town.atm));
        town.portoTile = MakeButton("Toilet Tile", () => town.portoInfo.SetPortoInfoShow(town.toilet));

        // Weather and its mud overlays.
        town.weather = manager.AddComponent<WeatherManager>();
        town.weather.rainObj = Make("Rain").AddComponent<ParticleSystem>();
        // Six overlays start hidden. The run script counts how many are active to follow the
        // spread.
        town.weather.mudOverlayObjects = MakeMany("Mud Overlay", 6, false);

        // The garbage truck's route to the dumpster and back.
        town.dumpster = Make("Dumpster", 120, -120).AddComponent<DumpsterFill>();
        // The truck starts on its depot. The depot is a separate object, so it stays put while the
        // truck drives, and the run script measures the return trip against it.
        town.truck = MakeAgent("Garbage Truck", -100, -100, 20).gameObject.AddComponent<GarbageTruck>();
        town.truck.agent = town.truck.GetComponent<NavMeshAgent>();
        town.truck.startTransform = Make("Truck Depot", -100, -100).transform;
        // The entry route runs along z -100 from x -60 to 100, then to (120, -80) near the
        // dumpster and on to (140, -100). The exit route runs along z -140 from x 120 back to
        // -120, then up to (-120, -100), which is beside the depot.
        town.truck.entryPositions = Points("Truck Entry", -60, -100, -20, -100, 20, -100, 60, -100, 100, -100, 120, -80, 140, -100);
        town.truck.exitPositions = Points("Truck Exit", 120, -140, 80, -140, 40, -140, 0, -140, -40, -140, -80, -140, -120, -140, -120, -100);

        // Traffic: a car loops the road and parks once a lot is placed.
        ParkingManager parking = Make("Parking").AddComponent<ParkingManager>();
        town.parkingLot = Make("Parking Lot", 150, 150, false).AddComponent<ParkingLot>();
        // The lot starts hidden until tutorial stage 18 shows it. spotsTaken, goToSpots and spots
        // are parallel arrays of two, and each approach point sits 10 units along x before its
        // spot.
        town.parkingLot.spotsTaken = new bool[2];
        town.parkingLot.goToSpots = Points("Spot Approach", 160, 140, 160, 160);
        town.parkingLot.spots = Points("Spot", 170, 140, 170, 160);
        parking.entrancePoint = Make("Lot Entrance", 120, 150).transform;
        parking.entrancePoint2 = Make("Lot Entrance 2", 140, 150).transform;
        // Setting the parent keeps the world position, so the second entrance stays at (140, 0,
        // 150). It is then hidden and shown along with the lot.
        parking.entrancePoint2.parent = town.parkingLot.transform;
        town.car = Make("Car", 0, 100).AddComponent<SimpleTraffic>();
        town.car.gameObject.AddComponent<Rigidbody>();
        town.car.agent = town.car.gameObject.AddComponent<NavMeshAgent>();
        // The agent starts disabled, so the car begins on its road loop rather than under the
        // agent. The loop is a square through (0, 100), (100, 100), (100, 200) and (0, 200), and
        // the car starts on its first corner.
        town.car.agent.enabled = false;
        town.car.agent.speed = 10;
        town.car.parkManager = parking;
        town.carPoints = town.car.pts = Points("Road Point", 0, 100, 100, 100, 100, 200, 0, 200);

        // Tile picking under a top-down camera; the bench's box is wider than a tile.
        Camera cam = Make("Main Camera").AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 50, 0);
        town.raycast = cam.gameObject.AddComponent<TestRaycast>();
        town.raycast.mainCam = cam;
        // 1 << 8 is 256 and selects layer 8, which the tiles use. 1 << 9 is 512 and selects layer
        // 9, which the bench uses.
        town.raycast.layMask = new LayerMask { value = 1 << 8 };
        town.raycast.objSelMask = new LayerMask { value = 1 << 9 };
        // The four materials are shared by all tiles, so a tile's material name shows which
        // outline it currently has.
        Material[] outlines = new[] { "Red", "Green", "Normal", "Selected" }.Select(n => new Material { name = n }).ToArray();
        town.tiles = Enumerable.Range(0, 4).Select(i =>
        {
            // The tiles sit at x -20, -18, -16 and -14 with z -20. Each box is 2 wide, so
            // neighbouring tiles touch edge to edge, and the bench's box, 5 wide, spans more than
            // two of them.
            GameObject g = Make("Tile " + i, -20 + 2 * i, -20);
            g.layer = 8;
            g.AddComponent<BoxCollider>().size = new Vector3(2, 0.2f, 2);
            TileProperty tile = g.AddComponent<TileProperty>();
            tile.rendererProp = g.AddComponent<MeshRenderer>();
            tile.redOutline = outlines[0];
            tile.greenOutline = outlines[1];
            tile.normalOutline = outlines[2];
            tile.selectedOutline = outlines[3];
            return tile;
        }).ToArray();
        GameObject bench = town.raycast.objectToMove = Make("Bench", -20, -20);
        bench.layer = 9;
        bench.AddComponent<BoxCollider>().size = new Vector3(5, 1, 5);

        // The tutorial and every button it locks and unlocks.
        GameTutorial tut = town.tutorial = Make("Tutorial").AddComponent<GameTutorial>();
        tut.festMan = festMan;
        tut.playerScript = player;
        // There are 37 panels, one for each tutorial stage from 0 to 36, which is the last stage
        // the run script plays to.
        tut.tutorialObjects = MakeMany("Tutorial Panel", 37);
        town.tutorialNext = MakeButton("Tutorial Next", tut.SelectNextStage);
        tut.buttons = MakeButtons("Tutorial Button", 13);
        tut.bottomButtons = bottomButtons;
        tut.bottomBtnTexts = Enumerable.Range(0, 12).Select(i => MakeText("Bottom Text " + i)).ToArray();
        tut.tabOnCol = Color.white;
        tut.tabOffCol = Color.grey;
        tut.talentButtons = talentButtons;
        tut.talentImages = talentButtons.Select(ImageOf).ToArray();
        tut.talentTexts = town.talents.Select(t => MakeText("Talent Text " + t.talName)).ToArray();
        tut.talentHallaBoys = talentButtons[0];
        tut.jakeScribb = talentButtons[11];
        tut.comedianButtonImage = tut.talentImages[11];
        tut.StagesButtonImage = ImageOf(bottomButtons[11]);
        tut.MiscButtonImage = ImageOf(bottomButtons[0]);
        tut.ConcessionButtonImage = ImageOf(bottomButtons[1]);
        tut.allTabs = bottomButtons.Select(ImageOf).ToArray();
        tut.ConstructTabs = MakeButtons("Construct Tab", 3);
        tut.stageTimes = stageTimes;
        tut.selectBtnTalSet = selectBtnTalSet;
        tut.selectBtnCancel = MakeButton("Cancel Talent");
        tut.stageButtons = upgrades.stageButtons;
        tut.miscItems = MakeButtons("Misc Item", 9);
        tut.manageItems = MakeButtons("Manage Item", 4);
        tut.concessionItems = MakeButtons("Concession Item", 5);
        tut.hireButton = MakeButton("Hire Talent");
        tut.startFestBtn = MakeButton("Start Festival");
        tut.advertImage = ImageOf(tut.manageItems[0]);
        tut.staffImage = ImageOf(tut.manageItems[1]);
        tut.ticketsImage = ImageOf(tut.manageItems[3]);
        tut.stageMarker = Make("Stage Marker", 0, 0, false);
        tut.vendMarker = Make("Vendor Marker", 0, 0, false);
        tut.parkingMarker = Make("Parking Marker", 0, 0, false);
        tut.final_Part = Make("Tutorial Final", 0, 0, false);
        tut.pend_slot_arrow = Make("Pendulum Slot Arrow", 0, 0, false);
        tut.pend_slot2_arrow = Make("Pendulum Slot 2 Arrow", 0, 0, false);
        tut.Arrows = MakeMany("Tutorial Arrow", 8, false);
        return town;
    }

    // Books the chosen talent into a slot of the shown stage.
    public void Book(int slot)
    {
        Click(tutorial.stageTimes[slot]);
        Click(tutorial.selectBtnTalSet);
    }

    // The player's clicks for the tutorial's current stage; the scene's next button where the
    // stage leaves the click to it.
    public void PlayTutorialStage()
    {
        GameTutorial t = tutorial;
        int stage = t.currentTutorialStage;
        switch (stage)
        {
            case 0: FrameLoop.Run(5.1f); break;
            case 1: Click(t.buttons[0]); break;
            case 2: case 4: Click(t.hireButton); break;
            case 3: Click(t.buttons[2]); break;
            case 8: Click(t.stageButtons[0]); Click(t.buttons[7]); break;
            case 5: case 6: case 7: case 9: case 10: Click(t.buttons[stage - 1]); break;
            case 11: Click(t.talentHallaBoys); Click(t.stageTimes[0]); break;
            case 12: Click(t.selectBtnTalSet); break;
            case 13: Book(1); Book(2); Book(4); Book(5); FrameLoop.Step(0.1f); break;
            case 14: Click(t.jakeScribb); Book(6); break;
            case 15: case 25: Click(t.buttons[10]); break;
            case 16: Click(t.buttons[11]); break;
            case 18: parkingLot.gameObject.SetActive(true); Click(tutorialNext); break;
            case 20: Click(t.manageItems[0]); break;
            case 22: Click(t.manageItems[1]); break;
            case 24: Click(t.manageItems[3]); break;
            case 26: Click(t.bottomButtons[0]); break;
            case 27: Click(t.concessionItems[0]); break;
            case 29: Click(vendorTile); Click(priceUp); break;
            case 32: Click(t.miscItems[5]); break;
            case 34: Click(t.miscItems[6]); break;
            default: Click(tutorialNext); break;
        }
        FrameLoop.Step(0.1f);
    }
}
