/*
 * Drives the main menu and the sample scene through Game's typed commands, then reads objects,
 * component fields and the engine's text output. Each test calls start, which reloads the scene
 * and resets static values, so no test depends on another. Within one run string the commands
 * execute in order, and wait and hold advance game time, so each assert sees the state after
 * exactly the steps before it. Many tests carry an item with press 1, press e and wait 2.2 before
 * going on, so the pickup has played out first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;
using static Game;

// One test for each job of the game, run as a player runs it.
public class JobTests
{
    [Fact]
    public void mainMenuOpensHowToStartsAndQuits()
    {
        start(Scenes.mainMenu);
        run("click HowToButton");
        Assert.True(active("HowToPanel"));
        run("click CloseHowToButton");
        Assert.False(active("HowToPanel"));
        run("click StartButton");
        Assert.NotNull(find("Player"));
        // Counts "play click" in the output by splitting on it: three clicks cut the text into
        // four pieces, and subtracting one gives 3.
        Assert.Equal(3, output.ToString().Split("play click").Length - 1);

        // A fresh start is needed because the first half left the sample scene loaded; this time
        // Quit is clicked first, and the later StartButton click must load no Player.
        start(Scenes.mainMenu);
        run("click QuitButton\nclick StartButton");
        Assert.True(Engine.quit);
        Assert.Null(find("Player"));
    }

    [Fact]
    public void walkingPushesTurnsAndAnimates()
    {
        start();
        // The first second of holding d gets the player moving, and only the displacement over the
        // second hold is measured.
        run("hold d 1");
        float x = at("Player").x;
        run("hold d 1");
        // For example, a move of 1.8 units gives 1.8 / 1.02 ≈ 1.76, inside the accepted range.
        Assert.InRange((at("Player").x - x) / 1.02f, 1.5f, 2);
        // Walking along +x must leave the player turned to a yaw near 90 degrees.
        Assert.InRange(find("Player").transform.eulerAngles.y, 85, 95);
        Assert.True(get<Animator>("PlayerModel").GetBool("Walking"));
        // Half a second with no key must slow the body to at most 0.8 and clear Walking.
        run("wait 0.5");
        Assert.True(get<Rigidbody>("Player").velocity.magnitude <= 0.8f);
        Assert.False(get<Animator>("PlayerModel").GetBool("Walking"));
    }

    [Fact]
    public void cameraFollowsLooksAheadZoomsAndTeleports()
    {
        start();
        near(new Vector3(0, 8, -5), at("Camera"));
        run("hold w 2");
        // Rearranged, this reads camera.z > player.z - 4: after walking forward, the camera is
        // less than the usual 5 units behind the player.
        Assert.True(at("Camera").z + 5 > at("Player").z + 1);
        CameraController follow = get<CameraController>("Player");
        // One scroll of 1 takes the offsets from 8 and -5 to 7.6 and -4.8, so each step is 0.4 in
        // height and 0.2 in depth.
        run("scroll 1");
        Assert.Equal(7.6f, follow.yOffset, 3);
        Assert.Equal(-4.8f, follow.zOffset, 3);
        // Press 2 moves the player to x = 20, and the camera must already be there, with the
        // zoomed offsets kept and no wait in between.
        run("press 2");
        near(new Vector3(20, 7.6f, -4.8f), at("Camera"));
    }

    [Fact]
    public void clockRunsSkipsAndStartsNewDay()
    {
        start();
        DayNightCycle clock = get<DayNightCycle>("DayNight");
        run("wait 1.1");
        Assert.Equal("08:01", get<Text>("TimeText").text);
        // The sun's x angle follows clock.time in seconds, for example time 28800 gives (28800 -
        // 21600) / 86400 * 360 = 30 degrees.
        Assert.Equal((clock.time - 21600) / 86400 * 360, find("Sun").transform.eulerAngles.x, 2);
        // One press of o and a short wait take the clock from 08:01 to 08:17, a 16-minute skip.
        run("press o\nwait 0.02");
        Assert.Equal("08:17", get<Text>("TimeText").text);
        // Setting 23:50 makes the same skip cross midnight: days becomes 1 and the text wraps to
        // 00:06.
        clock.time = 23 * 3600 + 50 * 60;
        run("press o\nwait 0.02");
        Assert.Equal(1, clock.days);
        Assert.Equal("00:06", get<Text>("TimeText").text);
    }

    [Fact]
    public void escapePausesAndResumeGoesOn()
    {
        start();
        DayNightCycle clock = get<DayNightCycle>("DayNight");
        run("press escape");
        Assert.Contains("play click", output.ToString());
        Assert.True(active("PauseMenu"));
        // While the game is paused the clock must not move at all, so the check is exact equality.
        float paused = clock.time;
        run("wait 1");
        Assert.Equal(paused, clock.time);
        run("click ResumeButton\nwait 1");
        Assert.False(active("PauseMenu"));
        // After resuming, one second must add more than 50 to clock.time.
        Assert.True(clock.time > paused + 50);
    }

    [Fact]
    public void pickingUpZoomsHoldsAndStoresTheItem()
    {
        start();
        // Press 1 places the player by the stone, and half a second lets its tag fade above 0.3
        // alpha and leave a height of 1.
        run("press 1\nwait 0.5");
        Assert.True(get<SpriteRenderer>("StoneTag").color.a > 0.3f);
        Assert.NotEqual(1, at("StoneTag").y);
        run("press e");
        Assert.True(get<Animator>("PlayerModel").GetBool("Pickup"));
        Assert.Contains("play pickup", output.ToString());
        // The stone is already in the inventory right after e, before the animation that follows
        // has finished.
        Assert.Equal(find("Stone"), inventory.inv[0]);
        run("wait 0.5");
        // Half a second in, the camera is zoomed below a height of 6, walking is off, and the
        // stone hangs 1.8 above the player.
        Assert.True(get<CameraController>("Player").yOffset < 6);
        Assert.True(get<Animator>("PlayerModel").GetBool("Pickup"));
        Assert.False(get<PlayerController>("Player").enabled);
        near(at("Player") + new Vector3(0, 1.8f, 0), at("Stone"));
        // At 1.5 seconds the stone is hidden, and by 2.5 seconds the zoom is back to exactly 8.
        run("wait 1");
        Assert.False(active("Stone"));
        run("wait 1");
        Assert.Equal(8f, get<CameraController>("Player").yOffset);
    }

    [Fact]
    public void inventoryShowsAndThrowsOutItems()
    {
        start();
        run("press 1\nwait 0.1\npress e\nwait 2.2\npress i\nwait 0.1");
        Assert.True(active("InventoryPanel"));
        Assert.Equal("Stone", get<Image>("Slot0").sprite.name);
        // Clicking a filled slot throws the item out: the slot and inventory are empty, and one
        // stone lies within 3 units of the player.
        run("click Slot0\nwait 0.5");
        Assert.Null(get<ItemSlot>("Slot0").thisItem);
        Assert.Null(get<Image>("Slot0").sprite);
        Assert.Empty(inventory.inv);
        Assert.Single(around("Stone"));
        run("press i\nwait 0.1");
        Assert.False(active("InventoryPanel"));
    }

    [Fact]
    public void houseHangsFirstFindsAndHoldsTheCamera()
    {
        start();
        // The item is taken, thrown out and handled again, ending on WallSlot0 while WallSlot1
        // gets no sprite renderer, so wall slots fill from the first.
        run("press 1\nwait 0.1\npress e\nwait 2.2\npress i\nwait 0.1\nclick Slot0\nwait 1\npress e\nwait 2.2");
        Assert.Equal("Stone", find("WallSlot0").GetComponentInChildren<SpriteRenderer>().sprite.name);
        Assert.Null(find("WallSlot1").GetComponentInChildren<SpriteRenderer>());
        // After press 8 the camera holds a fixed (0, 8, -25), and after press 1 it follows again
        // at the usual offset.
        run("press 8\nwait 3");
        near(new Vector3(0, 8, -25), at("Camera"), 0.2f);
        run("press 1\nwait 1");
        near(at("Player") + new Vector3(0, 8, -5), at("Camera"), 0.2f);
    }

    [Fact]
    public void itemDroppedInTheMarketIsSold()
    {
        start();
        // Press 2 moves to x = 20 before the inventory opens, so the stone is thrown out there; it
        // stays for a second, then is gone 0.3 later and pays 5.
        run("press 1\nwait 0.1\npress e\nwait 2.2\npress 2\npress i\nwait 0.1\nclick Slot0\nwait 1");
        Assert.Single(around("Stone"));
        run("wait 0.3");
        Assert.Empty(around("Stone"));
        Assert.Equal("money: 5", get<Text>("MoneyText").text);
        // After the sale the player can still pick up an item that press n dropped and walk away
        // from x = 20.
        run("press n\nwait 0.8\npress e\nwait 2.5\nhold d 0.5");
        Assert.True(inventory.inv[0] != null);
        Assert.NotEqual(20f, at("Player").x);
    }

    [Fact]
    public void standsSellShirtKeshaBackpackAndShoes()
    {
        start();
        // Each m adds 10 (see the money tests), so three presses give 30 and the shirt costs 10,
        // leaving 20; the later buys and two top-ups of 20 end at exactly 0.
        run("press m\npress m\npress m\npress 4\npress e\nwait 0.1");
        Assert.True(active("RedShirt"));
        Assert.False(active("Shirt"));
        Assert.False(active("ShirtStandPrice"));
        Assert.True(active("ShirtStandSold"));
        Assert.Equal("money: 20", get<Text>("MoneyText").text);
        // A second e at the sold stand must charge nothing.
        run("press e\nwait 0.1");
        Assert.Equal("money: 20", get<Text>("MoneyText").text);
        run("press 5\npress e\nwait 0.1");
        Assert.True(active("Kesha"));
        Assert.False(active("KeshaDisplay"));
        Assert.True(inventory.gotKesha);
        run("press m\npress m\npress 6\npress e\nwait 0.1");
        // The backpack raises invSize to 8, and the shoes raise forceAmount to 40.
        Assert.Equal(8, inventory.invSize);
        Assert.True(active("Backpack"));
        run("press m\npress m\npress 7\npress e\nwait 0.1");
        Assert.Equal(40, get<PlayerController>("Player").forceAmount);
        Assert.True(active("Shoes"));
        Assert.Equal("money: 0", get<Text>("MoneyText").text);
    }

    [Fact]
    public void shopBuildingHidesRoofFixesCameraAndBlocksPickups()
    {
        start();
        // Press 3 enters the shop: after two seconds the roof is hidden, pickups are blocked and
        // the camera is held at (40, 8, -4); press 1 undoes all three.
        run("press 3\nwait 2");
        Assert.False(active("Roof"));
        Assert.True(get<playerPickup>("Player").getPickUpBlock());
        near(new Vector3(40, 8, -4), at("Camera"), 0.2f);
        run("press 1\nwait 1");
        Assert.True(active("Roof"));
        Assert.False(get<playerPickup>("Player").getPickUpBlock());
        near(at("Player") + new Vector3(0, 8, -5), at("Camera"), 0.2f);
    }

    [Fact]
    public void sightFillsTheJournalWithPopUp()
    {
        start();
        // At the oak the tag fades in, and e records the sight and shows the popup.
        run("press 0\nwait 1");
        Assert.True(get<SpriteRenderer>("OakTag").color.a > 0.5f);
        run("press e\nwait 0.1");
        Assert.True(active("JournalPopUp"));
        run("press j\nwait 0.1\nclick NextPage");
        Assert.True(active("JournalWrap"));
        Assert.Equal("OakPage", get<Image>("Journal").sprite.name);
        // By three seconds after the sight, the popup is gone.
        run("wait 3");
        Assert.False(active("JournalPopUp"));
        // After press 9, the animal chapter button opens on the deer page.
        run("press 9\nwait 0.1\nclick AnimalChapter");
        Assert.Equal("DeerPage", get<Image>("Journal").sprite.name);
        run("press j\nwait 0.1");
        Assert.False(active("JournalWrap"));
    }

    [Fact]
    public void gateOpensAndClosesWithHint()
    {
        start();
        // Each e at the gate toggles it between 90 and 0 degrees about z, and moving away hides
        // the hint.
        run("press g\nwait 0.1");
        Assert.True(active("GateHint"));
        run("press e\nwait 0.1");
        Assert.Equal(90, find("Gate").transform.eulerAngles.z, 2);
        run("press e\nwait 0.1");
        Assert.Equal(0, find("Gate").transform.eulerAngles.z, 2);
        run("press 1\nwait 0.1");
        Assert.False(active("GateHint"));
    }

    [Fact]
    public void caveEntranceMovesPlayerAndCamera()
    {
        start();
        run("press c\nwait 0.1\npress e");
        // The entrance moves the player to (76, 4, 381) and the camera to 8 up and 5 back from
        // there, with no wait.
        near(new Vector3(76, 4, 381), at("Player"));
        near(new Vector3(76, 12, 376), at("Camera"));
    }

    [Fact]
    public void benchSeatsAndStandsUp()
    {
        start();
        run("press b\nwait 0.1\npress e\nwait 0.5");
        // Sitting puts the player onto the Seat within 0.02; the second e stands up, and holding w
        // then carries the player past z = 0.5.
        near(at("Seat"), at("Player"), 0.02f);
        Assert.True(get<Animator>("PlayerModel").GetBool("Sit"));
        run("press e\nhold w 0.5");
        Assert.False(get<Sit>("Bench").Sits);
        Assert.True(at("Player").z > 0.5f);
    }

    [Fact]
    public void closeUpShowsCameraAndItemUntilSpace()
    {
        start();
        run("press u\nwait 0.1");
        Assert.True(active("CloseUpHint"));
        // The close-up shows the pickup camera and the item and stops walking until space is
        // pressed.
        run("press e");
        Assert.True(active("PickupCam"));
        Assert.True(active("CloseUpItem"));
        Assert.False(get<PlayerController>("Player").enabled);
        Assert.True(get<Animator>("PlayerModel").GetBool("Pickup"));
        run("press space\nwait 0.1");
        Assert.False(active("PickupCam"));
        Assert.True(get<PlayerController>("Player").enabled);
    }

    [Fact]
    public void rainComesAndGoes()
    {
        start();
        Material puddle = get<MeshRenderer>("Puddle").material;
        Rain rain = get<Rain>("Rain");
        // Ten seconds after press r, the fog color, fog density, sun intensity and puddle alpha
        // have reached their rain values.
        run("press r\nwait 10");
        Assert.True(active("RainParticles"));
        Assert.Equal(rain.FogColorRain, RenderSettings.fogColor);
        Assert.Equal(0.06f, RenderSettings.fogDensity, 2);
        Assert.Equal(0.8f, get<Light>("Sun").intensity, 1);
        Assert.Equal(0.35f, puddle.color.a, 2);
        // The second press r and forty seconds restore fog density 0.03, sun intensity 1.4 and a
        // clear puddle.
        run("press r\nwait 40");
        Assert.False(active("RainParticles"));
        Assert.Equal(rain.FogColorNormal, RenderSettings.fogColor);
        Assert.Equal(0.03f, RenderSettings.fogDensity, 2);
        Assert.Equal(1.4f, get<Light>("Sun").intensity, 1);
        Assert.Equal(0, puddle.color.a, 2);
    }

    [Fact]
    public void windSwaysTreesBackAndForth()
    {
        start();
        List<float> switches = new List<float>();
        float last = 0;
        float lastChange = 0;
        for (int i = 0; i < 250; i++)
        {
            run("wait 0.1");
            float angle = find("Tree1").transform.eulerAngles.x;
            // Angles over 180 are mapped below zero so a sway through 0 stays continuous, for
            // example 359 becomes -1.
            angle = angle > 180 ? angle - 360 : angle;
            float change = angle - last;
            // A sign change between consecutive steps marks a turn of the sway; the first sample
            // has lastChange 0, so it never counts.
            if (change * lastChange < 0)
            {
                switches.Add(Time.time);
            }
            last = angle;
            lastChange = change;
        }
        // Over 25 seconds there must be at least three turns, each 3.9 to 7.2 seconds after the
        // one before.
        Assert.True(switches.Count >= 3);
        for (int i = 1; i < switches.Count; i++)
        {
            Assert.InRange(switches[i] - switches[i - 1], 3.9f, 7.2f);
        }
    }

    [Fact]
    public void waterMovesWavesAndSetsDisplacement()
    {
        start();
        Material water = get<MeshRenderer>("Water").sharedMaterial;
        run("wait 1");
        // The y offset moves at twice shift and the z offset at minus shift, both wrapped into [0,
        // 1): with time 1, shift is 0.005, y is 0.01 and z is 0.995.
        float shift = Time.time / 20 * 0.1f;
        Assert.Equal(Mathf.Repeat(2 * shift, 1), water.GetVector("_WaveOffset").y, 4);
        Assert.Equal(Mathf.Repeat(-shift, 1), water.GetVector("_WaveOffset").z, 4);
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        get<GerstnerDisplace>("Water").enabled = false;
        // Disabling the displacement component switches the global keywords from ON to OFF.
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));

        // After Update, the mesh holds the vertex and normal written through the container's
        // arrays.
        Mesh mesh = new Mesh { vertices = new Vector3[1], normals = new Vector3[1] };
        MeshContainer container = new MeshContainer(mesh);
        container.vertices[0] = Vector3.up;
        container.normals[0] = Vector3.right;
        container.Update();
        Assert.Equal(Vector3.up, mesh.vertices[0]);
        Assert.Equal(Vector3.right, mesh.normals[0]);
    }

    [Fact]
    public void spawnerFillsItsBoxAndRefillsWhenPicked()
    {
        start();
        spawner box = get<spawner>("Spawner");
        // Nothing spawns within 1.9 seconds; ten seconds later there are 3 items, all with x and z
        // between 19 and 21.
        run("press p\nwait 1.9");
        Assert.Equal(0, box.itemsSpawned);
        run("wait 10");
        Assert.Equal(3, box.itemsSpawned);
        foreach (GameObject spawned in box.itemList)
        {
            Assert.InRange(spawned.transform.position.x, 19, 21);
            Assert.InRange(spawned.transform.position.z, 19, 21);
        }
        GameObject picked = box.itemList[0];
        // The picked item is hidden and leaves itemList, yet the count is 3 again after four
        // seconds.
        run("press e\nwait 4");
        Assert.False(picked.activeSelf);
        Assert.Equal(3, box.itemsSpawned);
        Assert.DoesNotContain(picked, box.itemList);
    }

    [Fact]
    public void cheatKeysTeleportSpeedMoneyAndDrop()
    {
        start();
        run("press 2");
        // Press 2 teleports to (20, 0, 0) with the camera at the usual offset; x toggles maxSpeed
        // between 6 and 2, and m adds 10 money.
        near(new Vector3(20, 0, 0), at("Player"));
        near(new Vector3(20, 8, -5), at("Camera"));
        run("press x");
        Assert.Equal(6, PlayerController.maxSpeed);
        run("press x");
        Assert.Equal(2, PlayerController.maxSpeed);
        run("press 8\npress m");
        Assert.Equal("money: 10", get<Text>("MoneyText").text);
        run("press n\nwait 0.4");
        // Press n puts a beetle near the player at once and a shell and a stone about a second
        // later.
        Assert.Single(around("Beetle"));
        Assert.Empty(around("Shell"));
        run("wait 1");
        Assert.Single(around("Shell"));
        Assert.Single(around("Stone"));
    }
}
