// The host's part of the game: builds the main menu and the game scene from the project's own
// classes, with their public fields set as the editor would set them. Art is left out: sprites,
// clips and materials are plain named placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public static class Scenes
{
    public const string mainMenu = "MainMenu";

    public static void register()
    {
        Engine.registerScene(mainMenu, buildMenu);
        Engine.registerScene("SampleScene", buildGame);
    }

    static GameObject make(string name, Vector3 position, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    static GameObject hidden(string name, GameObject parent)
    {
        GameObject go = make(name, parent.transform.position, parent);
        go.SetActive(false);
        return go;
    }

    static Collider area(GameObject go, float radius, bool trigger = true)
    {
        Collider c = go.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    static Button button(string name, GameObject parent, UnityAction onClick)
    {
        Button b = make(name, Vector3.zero, parent).AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    static Text text(string name, GameObject parent, string shown)
    {
        Text t = make(name, Vector3.zero, parent).AddComponent<Text>();
        t.text = shown;
        return t;
    }

    static menuButtons menu(GameObject canvas)
    {
        menuButtons buttons = canvas.AddComponent<menuButtons>();
        buttons.click = new AudioClip { name = "click" };
        buttons.Click = canvas.AddComponent<AudioSource>();
        buttons.howToPanel = make("HowToPanel", Vector3.zero, canvas);
        button("CloseHowToButton", buttons.howToPanel, buttons.closeHowTo);
        return buttons;
    }

    static void buildMenu()
    {
        GameObject canvas = make("Menu", Vector3.zero);
        menuButtons buttons = menu(canvas);
        button("HowToButton", canvas, buttons.getStarted);
        button("StartButton", canvas, buttons.startGame);
        button("QuitButton", canvas, buttons.quitGame);
    }

    // An item lying on the ground: its model as child 0 and its tag sign as child 1.
    static GameObject item(string name, string type, int value, Sprite look, Vector3 position)
    {
        GameObject go = make(name, position);
        go.tag = "Item";
        make(name + "Model", position, go);
        SpriteRenderer sign = make(name + "Tag", position + Vector3.up, go).AddComponent<SpriteRenderer>();
        sign.sprite = new Sprite { name = "TakeTag" };
        sign.color = new Color(1, 1, 1, 0);
        itemValue worth = go.AddComponent<itemValue>();
        worth.name = name;
        worth.invSprite = look;
        worth.sellingValue = value;
        worth.amount = 1;
        go.AddComponent<Rigidbody>().mass = 2;
        area(go, 1.2f);
        itemPickup pickup = go.AddComponent<itemPickup>();
        pickup.pickupSound = new AudioClip { name = "pickup" };
        pickup.pickUpAS = go.AddComponent<AudioSource>();
        pickup.itemType = type;
        return go;
    }

    static GameObject prefab(GameObject go)
    {
        Engine.makePrefab(go);
        return go;
    }

    // A sight with its tag sign as child 0.
    static void sight(string name, string chapter, Sprite page, Vector3 position, GameObject popUps, GameObject journal)
    {
        GameObject go = make(name, position);
        make(name + "Tag", position + Vector3.up, go).AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        area(go, 1.5f);
        pointOfInterest sightSeen = go.AddComponent<pointOfInterest>();
        sightSeen.journalPost = page;
        sightSeen.popUpManager = popUps;
        sightSeen.journal = journal;
        sightSeen.type = chapter;
        go.AddComponent<lookUI>();
    }

    static void stand(string name, string type, int price, float x, GameObject turnOn, GameObject display)
    {
        GameObject go = make(name, new Vector3(x, 0, 4));
        area(go, 0.6f);
        buyShit seller = go.AddComponent<buyShit>();
        seller.itemType = type;
        seller.price = price;
        seller.itemToTurnOn = turnOn;
        if (display != null)
        {
            display.transform.parent = go.transform;
        }
        seller.itemToTurnOff = display;
        seller.shopItem = display;
        seller.priceShield = make(name + "Price", go.transform.position, go);
        seller.soldShield = hidden(name + "Sold", go);
    }

    static void buildGame()
    {
        RenderSettings.fogDensity = 0.03f;
        RenderSettings.fogColor = new Color(0.7f, 0.8f, 0.9f);

        // The interface
        GameObject canvas = make("Canvas", Vector3.zero);
        menuButtons buttons = menu(canvas);
        Text moneyText = text("MoneyText", canvas, "money: 0");
        Text timeText = text("TimeText", canvas, "");
        GameObject inventoryPanel = make("InventoryPanel", Vector3.zero, canvas);
        inventoryPanel.SetActive(false);
        GameObject[] slots = new GameObject[8];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = make("Slot" + i, Vector3.zero, inventoryPanel);
            slots[i].AddComponent<Image>();
            slots[i].AddComponent<ItemSlot>();
            text("Slot" + i + "Text", slots[i], "");
        }
        GameObject journalWrap = make("JournalWrap", Vector3.zero, canvas);
        JournalButtons pages = journalWrap.AddComponent<JournalButtons>();
        GameObject journal = make("Journal", Vector3.zero, journalWrap);
        journal.AddComponent<Image>();
        Jounal book = journal.AddComponent<Jounal>();
        book.emptyPage = new Sprite { name = "EmptyPage" };
        book.allLeafPages = new List<Sprite> { new Sprite { name = "OakPage" }, new Sprite { name = "FernPage" } };
        book.allAnimalPages = new List<Sprite> { new Sprite { name = "DeerPage" } };
        book.allOtherPages = new List<Sprite> { new Sprite { name = "WaterfallPage" } };
        button("NextPage", journalWrap, pages.goToNextPage);
        button("LastPage", journalWrap, pages.goToLastPage);
        button("LeafChapter", journalWrap, pages.goToLeafChapter);
        button("AnimalChapter", journalWrap, pages.goToAnimalChapter);
        button("OtherChapter", journalWrap, pages.goToOtherChapter);
        GameObject popUp = hidden("JournalPopUp", canvas);
        GameObject pauseMenu = make("PauseMenu", Vector3.zero, canvas);
        button("ResumeButton", pauseMenu, buttons.resumeGame);
        GameObject gateHint = hidden("GateHint", canvas);
        GameObject closeUpHint = hidden("CloseUpHint", canvas);
        // Made after the journal, so that the journal starts before it is hidden.
        make("JournalToggle", Vector3.zero).AddComponent<JournalToggle>();
        GameObject popUps = make("PopUpManager", Vector3.zero);
        popUps.AddComponent<JournalPopUp>().journalPopUp = popUp;

        // The clock and the sun
        GameObject sun = make("Sun", new Vector3(0, 50, 0));
        Light light = sun.AddComponent<Light>();
        light.intensity = 1.4f;
        DayNightCycle clock = make("DayNight", Vector3.zero).AddComponent<DayNightCycle>();
        clock.menu = buttons;
        clock.SunTransform = sun.transform;
        clock.Sun = light;
        clock.timeText = timeText;
        clock.pauseMenu = pauseMenu;
        clock.TimeSpeed = 60;
        clock.time = 8 * 3600;
        buttons.DNC = clock;

        // The player, its model and what it can wear, and the camera
        GameObject player = make("Player", Vector3.zero);
        player.tag = "Player";
        Rigidbody body = player.AddComponent<Rigidbody>();
        body.mass = 0.05f;
        body.drag = 4;
        area(player, 0.4f, false);
        GameObject model = make("PlayerModel", Vector3.zero, player);
        model.AddComponent<Animator>();
        GameObject shirt = make("Shirt", Vector3.zero, model);
        GameObject redShirt = hidden("RedShirt", model);
        GameObject kesha = hidden("Kesha", model);
        GameObject backpack = hidden("Backpack", model);
        GameObject shoes = hidden("Shoes", model);
        GameObject camera = make("Camera", new Vector3(0, 8, -5));
        player.AddComponent<PlayerController>().Player = model;
        CameraController follow = player.AddComponent<CameraController>();
        follow.camera = camera;
        follow.player = player;
        follow.prieviewCam = true;
        player.AddComponent<playerPickup>();
        Inventory inventory = player.AddComponent<Inventory>();
        inventory.moneyDisplay = moneyText;
        inventory.invSlots = slots;
        inventory.inventoryUI = inventoryPanel;
        player.AddComponent<DropAndSell>();
        cheatConsole cheats = player.AddComponent<cheatConsole>();
        player.AddComponent<styleManager>().currentShirt = shirt;

        // The house of finds, with its wall slots
        GameObject houseObject = make("House", new Vector3(0, 0, -20));
        area(houseObject, 3);
        house finds = houseObject.AddComponent<house>();
        finds.spritePositions = new GameObject[4];
        for (int i = 0; i < finds.spritePositions.Length; i++)
        {
            finds.spritePositions[i] = make("WallSlot" + i, new Vector3(-2 + i * 1.3f, 1.5f, -22), houseObject);
        }
        inventory.House = houseObject;

        // The market, the shop building and its stands
        area(make("Market", new Vector3(20, 0, 0)), 4).gameObject.AddComponent<shop>().sell = true;
        GameObject shopObject = make("Shop", new Vector3(40, 0, 0));
        area(shopObject, 7);
        shop building = shopObject.AddComponent<shop>();
        building.camAndRoof = true;
        building.roof = make("Roof", new Vector3(40, 5, 0), shopObject);
        building.camPosition = make("ShopCamSpot", new Vector3(40, 0, 1), shopObject).transform;
        stand("ShirtStand", "shirt", 10, 37, redShirt, null);
        stand("KeshaStand", "kesha", 15, 39, kesha, make("KeshaDisplay", new Vector3(39, 1, 4)));
        stand("BackpackStand", "backpack", 20, 41, backpack, make("BackpackDisplay", new Vector3(41, 1, 4)));
        stand("ShoesStand", "shoes", 25, 43, shoes, make("ShoesDisplay", new Vector3(43, 1, 4)));

        // Sights for the journal
        sight("Oak", "leaf", book.allLeafPages[0], new Vector3(-20, 0, -20), popUps, journal);
        sight("Deer", "animal", book.allAnimalPages[0], new Vector3(-25, 0, -20), popUps, journal);
        sight("Waterfall", "other", book.allOtherPages[0], new Vector3(-30, 0, -20), popUps, journal);

        // The gate, the cave entrance, the bench and the close-up area
        GameObject gateArea = make("GateArea", new Vector3(-20, 0, 0));
        area(gateArea, 2);
        OpenGate gate = gateArea.AddComponent<OpenGate>();
        gate.Gate = make("Gate", new Vector3(-20, 0, 2));
        gate.RotationOpen = 90;
        gate.InteractionUI = gateHint;
        GameObject cave = make("CaveEntrance", new Vector3(-20, 0, 20));
        area(cave, 1.5f);
        EnterCave entrance = cave.AddComponent<EnterCave>();
        entrance.Player = player;
        entrance.Camera = camera;
        GameObject bench = make("Bench", new Vector3(-40, 0, 0));
        area(bench, 1, false);
        Sit seat = bench.AddComponent<Sit>();
        seat.SitPosition = make("Seat", new Vector3(-40, 0.5f, 0), bench);
        seat.Player = player;
        seat.PlayerVisuals = model;
        GameObject closeUpArea = make("CloseUpArea", new Vector3(-40, 0, 20));
        area(closeUpArea, 2);
        Pickup closeUp = closeUpArea.AddComponent<Pickup>();
        closeUp.PickupCam = hidden("PickupCam", closeUpArea);
        closeUp.Player = model;
        closeUp.PickupUI = closeUpHint;
        closeUp.PickedUpItem = hidden("CloseUpItem", closeUpArea);
        closeUp.PlayerScriptObject = player;

        // Weather, trees and water
        Rain rain = make("Rain", new Vector3(0, 20, 0)).AddComponent<Rain>();
        rain.Sun = light;
        rain.RainParticle = hidden("RainParticles", rain.gameObject);
        rain.FogColorNormal = RenderSettings.fogColor;
        rain.FogColorRain = new Color(0.45f, 0.5f, 0.55f);
        GameObject puddle = make("Puddle", new Vector3(5, 0, -5));
        puddle.AddComponent<MeshRenderer>().material = new Material { name = "PuddleMaterial", color = new Color(0.3f, 0.3f, 0.35f, 0) };
        puddle.AddComponent<Puddle>();
        make("Tree1", new Vector3(8, 0, 8)).AddComponent<WindShake>();
        make("Tree2", new Vector3(-8, 0, 8)).AddComponent<WindShake>();
        GameObject water = make("Water", new Vector3(0, 0, 40));
        Material waterMaterial = new Material { name = "WaterMaterial" };
        waterMaterial.SetVector("WaveSpeed", new Vector4(1, 2, -1, -2));
        waterMaterial.SetFloat("_WaveScale", 0.1f);
        water.AddComponent<MeshRenderer>().sharedMaterial = waterMaterial;
        water.AddComponent<WaterBase>();
        water.AddComponent<WaterBasic>();
        water.AddComponent<GerstnerDisplace>();

        // The items, the same as prefabs, and the spawner
        Sprite stone = new Sprite { name = "Stone" };
        Sprite shell = new Sprite { name = "Shell" };
        Sprite beetle = new Sprite { name = "Beetle" };
        item("Stone", "stone", 5, stone, new Vector3(0, 0, 4));
        item("Shell", "shell", 8, shell, new Vector3(3, 0, 4));
        item("Beetle", "insect", 12, beetle, new Vector3(-3, 0, 4));
        GameObject[] prefabs = {
            prefab(item("Stone", "stone", 5, stone, Vector3.zero)),
            prefab(item("Shell", "shell", 8, shell, Vector3.zero)),
            prefab(item("Beetle", "insect", 12, beetle, Vector3.zero))
        };
        spawner spawnArea = make("Spawner", new Vector3(20, 0, 20)).AddComponent<spawner>();
        spawnArea.DNC = clock;
        spawnArea.spawnItems = prefabs;
        spawnArea.itemCount = 2;
        spawnArea.spawnValues = new Vector3(1, 0, 1);
        spawnArea.startWait = 2;
        spawnArea.spawnLeastWait = 1;
        spawnArea.spawnMostWait = 2;
        spawnArea.maxItems = 3;

        // The cheat keys: a teleport for each place, speed, money and the drop of every item
        cheats.teleKeys = new[] { "1", "2", "3", "4", "5", "6", "7", "8", "0", "g", "c", "b", "u", "p" };
        cheats.telePosition = new[] {
            new Vector3(0, 0, 3), new Vector3(20, 0, 0), new Vector3(40, 0, 0),
            new Vector3(37, 0, 3.2f), new Vector3(39, 0, 3.2f), new Vector3(41, 0, 3.2f), new Vector3(43, 0, 3.2f),
            new Vector3(0, 0, -19), new Vector3(-20, 0, -19), new Vector3(-20, 0, 0.5f), new Vector3(-20, 0, 19.5f),
            new Vector3(-40, 0, 1.2f), new Vector3(-40, 0, 20), new Vector3(20, 0, 20)
        };
        cheats.speedKey = "x";
        cheats.moneyKey = "m";
        cheats.dropAllItems = "n";
        cheats.itemsToDrop = prefabs;
    }
}
