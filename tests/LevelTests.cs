using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;
using static Scenes;

/// <summary>The levels' objects and vehicles: jobs 15 to 30.</summary>
public class LevelTests : GameTest
{
    /// <summary>
    /// A fresh Text standing in for a work-percent bar; tests read its text to follow progress.
    /// </summary>
    static Text Bar() => Add<Text>("workPercent");

    [Fact]
    public void ClearingTheStonesFillsTheBarAndCompletesTheLevel()
    {
        Play(1);
        // The example's level is stepped once before any contact, and the vehicle and stones are
        // found by tag afterwards.
        Engine.Step();
        Collider vehicle = GameObject.FindWithTag("MainPlayer").GetComponent<Collider>();
        Text bar = vehicle.GetComponent<StoneRemover>().workPercentValue;
        GameObject[] stones = GameObject.FindGameObjectsWithTag("Stone");
        string shown = "";
        // The expected string implies three stones: each contact adds a third, so the bar reads
        // 33.33%, 66.67% and then 100.00%, always with two decimals.
        foreach (GameObject stone in stones)
        {
            Engine.Touch(vehicle, stone.GetComponent<Collider>());
            shown += bar.text + " ";
        }
        Assert.Equal("33.33% 66.67% 100.00% ", shown);
        // A counted stone is untagged at once but destroyed only later: it still exists at this
        // point and is gone after another 0.3 s.
        Assert.Equal("Untagged", stones[0].tag);
        Assert.True(Complete);
        Engine.Run(0.3f);
        // A destroyed Unity object converts to false, so this checks that the stone has been
        // removed.
        Assert.False(stones[0]);
    }

    /// <summary>
    /// Builds a river piece tagged Road under a Bank object, with its own renderer, a trigger mesh
    /// collider, an Overlay child renderer, three materials and a splash prefab; the sinking test
    /// reads the Bank as the piece's parent.
    /// </summary>
    StoneInRiver Piece()
    {
        GameObject piece = Make("Piece", Make("Bank", level).transform, "Road");
        piece.AddComponent<MeshRenderer>();
        piece.AddComponent<MeshCollider>().isTrigger = true;
        Add<MeshRenderer>("Overlay", piece.transform);
        StoneInRiver s = piece.AddComponent<StoneInRiver>();
        (s.dirtMaterial, s.flatMAterial, s.paintMaterial) = (new Material(), new Material(), new Material());
        s.waterParticle = Engine.Prefab(Make("Splash"));
        return s;
    }

    [Fact]
    public void AStoneInTheRiverShowsAndSinksThePieceAndReportsOneSecondLater()
    {
        Play(1);
        StoneInRiver piece = Piece();
        Engine.Step();
        MeshRenderer mesh = piece.GetComponent<MeshRenderer>();
        // Before any contact the piece is hidden and carries the dirt material.
        Assert.Equal((false, piece.dirtMaterial), (mesh.enabled, mesh.material));
        MeshCollider stone = Body<MeshCollider>("stone");
        // A stone contact shows the piece, disables its collider and destroys the stone at once.
        Engine.Touch(piece.GetComponent<Collider>(), stone);
        Assert.Equal((true, false), (mesh.enabled, piece.GetComponent<Collider>().enabled));
        Assert.False(stone);
        // The report comes one second after the contact: not yet at 0.98 s, done at 1.02 s, with
        // the Bank sunk to y = -197.62 by then.
        Engine.Run(0.98f);
        Assert.False(Complete);
        Engine.Run(0.04f);
        Assert.Equal(-197.62f, piece.transform.parent.localPosition.y);
        Assert.True(Complete);
    }

    [Theory]
    [InlineData(11, true)]
    [InlineData(15, false)]
    public void EachLevelGivesThePieceItsLook(int at, bool flatOverlay)
    {
        // Only the level number is set, with no Play, so the level alone chooses the look: at 11
        // the Overlay child is active and shows flatMAterial, while at 15 it is hidden and the
        // piece itself shows paintMaterial.
        Preferences.Instance.Level = at;
        StoneInRiver piece = Piece();
        Engine.Run(0.1f);
        Transform overlay = piece.transform.GetChild(0);
        Assert.Equal(flatOverlay, overlay.gameObject.activeSelf);
        Material look = flatOverlay ? overlay.GetComponent<MeshRenderer>().material : piece.GetComponent<MeshRenderer>().material;
        Assert.Equal(flatOverlay ? piece.flatMAterial : piece.paintMaterial, look);
    }

    [Fact]
    public void WaterChangesThePieceOnceAndReportsOnce()
    {
        Play(2);
        StoneInRiver piece = Piece();
        // Two parts remain, so a single report leaves one and the level incomplete.
        ai.partRemains = 2;
        Engine.Step();
        Collider water = Body<BoxCollider>("Water", true);
        Engine.Touch(piece.GetComponent<Collider>(), water);
        // The contact is repeated on purpose: the water must change the piece and report only
        // once, leaving tempPartReamains at 1 (2 minus 1), the piece untagged and its overlay on
        // flatMAterial.
        Engine.Touch(piece.GetComponent<Collider>(), water);
        Engine.Run(1.1f);
        Assert.Equal(("Untagged", piece.flatMAterial), (piece.tag, piece.transform.GetChild(0).GetComponent<MeshRenderer>().material));
        Assert.Equal((1, false), (ai.tempPartReamains, Complete));
    }

    [Fact]
    public void ARoadSectionAppearsForItsVehicleAndReportsTwoSecondsLater()
    {
        Play(5, Mission.Mission5);
        roadConstruction road = Add<roadConstruction>("Section", level);
        road.gameObject.AddComponent<MeshRenderer>();
        road.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        road.mainSingleQuad = Add<MeshRenderer>("Quad", level);
        (road.level3, road.level4) = (new Material(), new Material());
        Engine.Step();
        // Until touched, the section's own quad is hidden with level4, and the shared quad shows
        // level3.
        Assert.Equal((false, road.level4, road.level3), (road.thisQuad.enabled, road.thisQuad.material, road.mainSingleQuad.material));
        // A level4-tagged body enables the quad and disables the trigger; the report follows two
        // seconds later, bracketed by 1.9 s (not complete) and 2.1 s (complete).
        Engine.Touch(road.GetComponent<Collider>(), Body<BoxCollider>("level4"));
        Assert.Equal((true, false), (road.thisQuad.enabled, road.GetComponent<Collider>().enabled));
        Engine.Run(1.9f);
        Assert.False(Complete);
        Engine.Run(0.2f);
        Assert.True(Complete);
    }

    [Fact]
    public void TheRollerSquashesTheMaterialAndPaintsTheRoad()
    {
        Play(5);
        LevelTheConcrete roller = Add<LevelTheConcrete>("Roller", level);
        (roller.workPercentValue, roller.workPercentFillImg, roller.roadMaterial) = (Bar(), Add<Image>("Fill"), new Material());
        Collider rollerBody = roller.gameObject.AddComponent<BoxCollider>();
        rollerBody.isTrigger = true;
        // Two Road bodies, so each newly painted road is worth 50%.
        Collider[] roads = { Body<MeshCollider>("Road"), Body<MeshCollider>("Road") };
        roads[0].gameObject.AddComponent<MeshRenderer>();
        roads[1].gameObject.AddComponent<MeshRenderer>();
        Collider pile = Body<CapsuleCollider>("roadMaterial", true);
        Engine.Step();
        Engine.Touch(rollerBody, pile);
        // By 1.1 s after touching it, the material pile is squashed to zero scale and its collider
        // is disabled.
        Engine.Run(1.1f);
        Assert.Equal((Vector3.zero, false), (pile.transform.localScale, pile.enabled));
        Engine.Touch(rollerBody, roads[0]);
        Assert.Equal(("50.00%", roller.roadMaterial), (roller.workPercentValue.text, roads[0].GetComponent<MeshRenderer>().material));
        Assert.False(Complete);
        // The second touch of roads[0] must not count again: only roads[1] takes the bar from
        // 50.00% to 100.00% and completes the level.
        Engine.Touch(rollerBody, roads[0]);
        Engine.Touch(rollerBody, roads[1]);
        Assert.Equal(("100.00%", true), (roller.workPercentValue.text, Complete));
    }

    /// <summary>
    /// Builds a loader trolley on the current level from separate objects, with its own bar and
    /// fill, pointed at the vehicle that Play created.
    /// </summary>
    LoaderTroley Loader()
    {
        LoaderTroley loader = Add<LoaderTroley>("Loader", level);
        (loader.troley, loader.troleyGate, loader.roadMaterial) = (Make("Troley"), Make("Gate"), Make("Load"));
        (loader.roadParticles, loader.levelComplete) = (Make("Particles"), Make("Done"));
        (loader.workPercentValue, loader.workPercentFillImg) = (Bar(), Add<Image>("Fill"));
        loader.vehicle = vehicle;
        loader.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        return loader;
    }

    /// <summary>
    /// An unLoad-tagged body with a Pile child; each unload in the test uses a fresh zone.
    /// </summary>
    static Collider Zone()
    {
        Collider zone = Body<BoxCollider>("unLoad");
        Make("Pile", zone.transform);
        return zone;
    }

    [Fact]
    public void ThreeUnloadsFillTheBarHoldingTheVehicleEachTimeThenComplete()
    {
        Play(4, Mission.Mission4);
        LoaderTroley loader = Loader();
        Engine.Step();
        Rigidbody vehicle = loader.vehicle.GetComponent<Rigidbody>();
        string shown = "";
        // For each of the three unloads, the vehicle is frozen with drag 100 at once and is still
        // frozen at 7.9 s with the trolley tipped to 330°. That is -30°, since the stub's
        // eulerAngles wraps into 0 to 360. At 8.1 s the vehicle is released with drag 0.15.
        for (int i = 0; i < 3; i++)
        {
            Engine.Touch(loader.GetComponent<Collider>(), Zone());
            shown += loader.workPercentValue.text + " ";
            Assert.Equal((RigidbodyConstraints.FreezeAll, 100f), (vehicle.constraints, vehicle.drag));
            Engine.Run(7.9f);
            Assert.Equal((RigidbodyConstraints.FreezeAll, 330f), (vehicle.constraints, loader.troley.transform.localEulerAngles.x));
            Engine.Run(0.2f);
            Assert.Equal((RigidbodyConstraints.None, 0.15f), (vehicle.constraints, vehicle.drag));
        }
        // Three unloads in thirds: 33.33%, 66.67%, 100.00%.
        Assert.Equal("33.33% 66.67% 100.00% ", shown);
        Assert.True(Complete);
    }

    [Fact]
    public void UnloadingHappensOnlyOnLevels4And11()
    {
        Play(5);
        LoaderTroley loader = Loader();
        Engine.Step();
        Engine.Touch(loader.GetComponent<Collider>(), Zone());
        // Level 5 is neither 4 nor 11, so the contact leaves the bar at 0.00% and the vehicle
        // unfrozen.
        Assert.Equal(("0.00%", RigidbodyConstraints.None), (loader.workPercentValue.text, loader.vehicle.GetComponent<Rigidbody>().constraints));
    }

    [Fact]
    public void ConcreteSpreadsAndGoes()
    {
        // Needs no Play. A level4 trigger contact shows p1 and p2 and disables the capsule; by 1.5
        // s the pile is destroyed and both are inactive again.
        spreadConcrete pile = Add<spreadConcrete>("Concrete");
        (pile.p1, pile.p2) = (Make("p1", active: false), Make("p2", active: false));
        Collider capsule = pile.gameObject.AddComponent<CapsuleCollider>();
        Engine.Step();
        Engine.Touch(capsule, Body<BoxCollider>("level4", true));
        Assert.Equal((true, true, false), (pile.p1.activeSelf, pile.p2.activeSelf, capsule.enabled));
        Engine.Run(1.5f);
        Assert.False(pile);
        Assert.False(pile.p1.activeSelf || pile.p2.activeSelf);
    }

    /// <summary>
    /// A fork limited to +20 and -20 that may pick Bomb, Stone and Cement; its buttons are plain
    /// transforms.
    /// </summary>
    ForkLifter Fork()
    {
        ForkLifter fork = Add<ForkLifter>("Fork", level);
        (fork.maxUp, fork.minDown, fork.pickableObjects) = (20, -20, new[] { "Bomb", "Stone", "Cement" });
        (fork.pickBtn, fork.dropBtn) = (Make("Pick").transform, Make("Drop").transform);
        fork.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        return fork;
    }

    /// <summary>
    /// A pickable body with a Rigidbody and an Inside child that is active only for a Stone, so
    /// tests can see the fork hide or show it.
    /// </summary>
    static Collider Load(string tag)
    {
        Collider load = Body<CapsuleCollider>(tag);
        load.gameObject.AddComponent<Rigidbody>();
        Make("Inside", load.transform, active: tag == "Stone");
        return load;
    }

    /// <summary>
    /// Presses the key for the given time, releases it, lets 0.2 s more pass and returns the fork's
    /// height; it finds the fork by type, so each test builds just one.
    /// </summary>
    static float Hold(KeyCode key, float seconds)
    {
        CF2Input.SetKey(key, true);
        Engine.Run(seconds);
        CF2Input.SetKey(key, false);
        Engine.Run(0.2f);
        return Object.FindObjectOfType<ForkLifter>().transform.localPosition.y;
    }

    [Fact]
    public void TheForkliftLiftsPicksAndDropsTheBomb()
    {
        Play(2);
        ForkLifter fork = Fork();
        Collider bomb = Load("Bomb");
        Engine.Step();
        Assert.Equal(20f, Hold(KeyCode.U, 1f));
        Assert.Equal(10f, Hold(KeyCode.I, 0.02f));
        Engine.Touch(fork.GetComponent<Collider>(), bomb);
        // Picking parents the bomb to the fork and makes its body kinematic; L then drops it
        // unparented, with its Inside child shown and its collider turned into a trigger.
        Assert.Equal((fork.transform, true), (bomb.transform.parent, bomb.GetComponent<Rigidbody>().isKinematic));
        Hold(KeyCode.L, 0.02f);
        Assert.Equal((null, true, true), (bomb.transform.parent, bomb.transform.GetChild(0).gameObject.activeSelf, bomb.isTrigger));
    }

    [Fact]
    public void TheForkStopsAtTheBottomAndPicksAgainThere()
    {
        Play(2);
        ForkLifter fork = Fork();
        Collider bomb = Load("Bomb");
        Engine.Step();
        Engine.Touch(fork.GetComponent<Collider>(), bomb);
        Hold(KeyCode.L, 0.02f);
        Assert.Equal(-20f, Hold(KeyCode.I, 1f));
        Assert.Equal(fork.transform, bomb.transform.parent);
        // One 0.02 s press of U lifts the fork from -20 to -10.
        Assert.Equal(-10f, Hold(KeyCode.U, 0.02f));
    }

    [Fact]
    public void TheForkHoldsOneObjectBriefsTheBombOnAStoneAndCompletesWithCementOnLevel6()
    {
        Play(6);
        ForkLifter fork = Fork();
        Collider stone = Load("Stone"), cement = Load("Cement");
        Engine.Step();
        Engine.Touch(fork.GetComponent<Collider>(), stone);
        // Picking a stone hides its Inside child and briefs the player to place the bomb.
        Assert.Equal((false, "Place the bomb on mountain to destroy."), (stone.transform.GetChild(0).gameObject.activeSelf, ai.msnInstruction.text));
        Engine.Touch(fork.GetComponent<Collider>(), cement);
        // While the stone is held, cement is refused: it stays unparented and the level stays
        // open.
        Assert.Equal((null, false), (cement.transform.parent, Complete));
        Hold(KeyCode.L, 0.02f);
        Assert.Null(stone.transform.parent);
        // After L drops the stone, the same cement contact completes level 6.
        Engine.Touch(fork.GetComponent<Collider>(), cement);
        Assert.True(Complete);
    }

    [Fact]
    public void TheBombMovesOnTheMountainAndBlastsOnB()
    {
        Play(2);
        BombBlast bomb = Add<BombBlast>("Bomb", level);
        bomb.gameObject.AddComponent<MeshRenderer>();
        bomb.gameObject.AddComponent<CapsuleCollider>().isTrigger = true;
        bomb.parentStone = Make("Stones", level);
        Make("Rock", bomb.parentStone.transform);
        (bomb.stone, bomb.pile, bomb.particle) = (new GameObject[1], Make("Pile", level), Make("Blast", level, active: false));
        (bomb.vehicle, bomb.newTarget, bomb.blastBtn) = (vehicle, Make("Target"), Make("BlastButton", active: false));
        bomb.bombNewPlace = Make("Place").transform;
        bomb.bombNewPlace.position = new Vector3(0, 0, 50);
        (bomb._audioSource, bomb.bombSound) = (bomb.gameObject.AddComponent<AudioSource>(), new AudioClip());
        Engine.Step();
        // Touching the Mountain briefs the player, shows the blast button and freezes the vehicle.
        Engine.Touch(bomb.GetComponent<Collider>(), Body<MeshCollider>("Mountain"));
        Assert.Equal(("Press bomb blast button", true), (ai.msnInstruction.text, bomb.blastBtn.activeSelf));
        Assert.Equal(RigidbodyConstraints.FreezeAll, bomb.vehicle.GetComponent<Rigidbody>().constraints);
        Engine.Run(1);
        // By 1 s the bomb has moved to bombNewPlace at z = 50.
        Assert.Equal(new Vector3(0, 0, 50), bomb.transform.position);
        // Holding B for 0.2 s blasts: the renderer goes off, the particle comes on, bombSound
        // plays, the vehicle is hidden and the free-look camera follows newTarget.
        CF2Input.SetKey(KeyCode.B, true);
        Engine.Run(0.2f);
        CF2Input.SetKey(KeyCode.B, false);
        Assert.Equal((false, true, bomb.bombSound), (bomb.GetComponent<MeshRenderer>().enabled, bomb.particle.activeSelf, bomb._audioSource.LastPlayed));
        Assert.Equal((false, bomb.newTarget.transform), (bomb.vehicle.activeSelf, Object.FindObjectOfType<FreeLookCam>().Target));
        // Completion falls between 0.9 s (0.2 + 0.7) and 1.1 s after the press, and the pile is
        // squashed to zero scale.
        Engine.Run(0.7f);
        Assert.False(Complete);
        Engine.Run(0.2f);
        Assert.Equal((Vector3.zero, true), (bomb.pile.transform.localScale, Complete));
    }

    /// <summary>
    /// Four joints with limits: body max 3, boom min -3, arm max 3, hand min -5.
    /// </summary>
    ExcavatorControl Excavator()
    {
        ExcavatorControl ex = Add<ExcavatorControl>("Excavator");
        (ex.body, ex.lBow, ex.arm, ex.hand) = (Make("Body").transform, Make("Boom").transform, Make("Arm").transform, Make("Hand").transform);
        (ex.maxBody, ex.minLBow, ex.maxArm, ex.minHand) = (3, -3, 3, -5);
        return ex;
    }

    [Fact]
    public void ExcavatorJointsTurnWithTheirAxesWithinSignedLimits()
    {
        // Body and arm get +1, boom and hand -1. After 0.1 s the body has turned 1.5°, which is
        // 15° a second or 0.3° per 0.02 s frame. After 1.1 s the limits hold: body and arm between
        // 3 and 3.31, boom -3° read as 357 down to 356.69, and hand exactly -5° read as 355.
        ExcavatorControl ex = Excavator();
        (string axis, int way)[] axes = { ("ExcvatorBody", 1), ("ExcvatorArm", -1), ("ExcvatorForeArm", 1), ("ExcvatorHand", -1) };
        foreach ((string axis, int way) in axes)
            CF2Input.SetAxis(axis, way);
        Engine.Run(0.1f);
        Assert.Equal(1.5f, ex.body.localEulerAngles.y, 3);
        Engine.Run(1);
        Assert.InRange(ex.body.localEulerAngles.y, 3f, 3.31f);
        Assert.InRange(ex.lBow.localEulerAngles.x, 356.69f, 357f);
        Assert.InRange(ex.arm.localEulerAngles.x, 3f, 3.31f);
        Assert.Equal(355f, ex.hand.localEulerAngles.x, 3);
    }

    [Fact]
    public void ExcavatorAxesBelowAFullValueMoveNothing()
    {
        ExcavatorControl ex = Excavator();
        // Axes of 0.7 and -0.9 move nothing: only a full ±1 is expected to turn a joint.
        CF2Input.SetAxis("ExcvatorBody", 0.7f);
        CF2Input.SetAxis("ExcvatorHand", -0.9f);
        Engine.Run(0.5f);
        Assert.Equal((0f, 0f), (ex.body.localEulerAngles.y, ex.hand.localEulerAngles.x));
    }

    [Fact]
    public void TheBucketSwingsInTurnAndPicksAndReleasesOnlyAfterEachSwing()
    {
        BexcavatorCTRL bucket = Add<BexcavatorCTRL>("Bucket");
        (bucket.hand, bucket.matInHand) = (Make("Hand"), Make("Material", active: false));
        Collider body = bucket.gameObject.AddComponent<BoxCollider>(), load = Body<BoxCollider>("roadMaterial", true);
        Engine.Step();
        // Each ExHand call swings the hand to its next position. After the first call and 5 s it
        // rests at 280°, and a roadMaterial contact picks nothing; after the second it rests at
        // 70°, and the same contact fills the bucket; after the third, an unLoadPlace contact
        // empties it.
        bucket.ExHand();
        Engine.Run(5);
        Assert.Equal(280f, bucket.hand.transform.localEulerAngles.x, 2);
        Engine.Touch(body, load);
        Assert.False(bucket.matInHand.activeSelf);
        bucket.ExHand();
        Engine.Run(5);
        Assert.Equal(70f, bucket.hand.transform.localEulerAngles.x, 2);
        Engine.Touch(body, load);
        Assert.True(bucket.matInHand.activeSelf);
        bucket.ExHand();
        Engine.Run(5);
        Engine.Touch(body, Body<BoxCollider>("unLoadPlace", true));
        Assert.False(bucket.matInHand.activeSelf);
    }

    [Fact]
    public void ALandslideStoneLandsThenControlsAndTheLoaderComeFiveSecondsLater()
    {
        Play(8, Mission.Mission8);
        Level8AI slide = Add<Level8AI>("Slide", level);
        (slide.carControls, slide.excavatorControls, slide.loaderTruck) = (Make("Car"), Make("Excavator"), Make("Loader"));
        slide.vehicle = Make("Truck").transform;
        Collider ground = slide.gameObject.AddComponent<BoxCollider>();
        Engine.Step();
        // Mission 8 starts with the car controls, excavator controls and loader truck hidden.
        Assert.False(slide.carControls.activeSelf || slide.excavatorControls.activeSelf || slide.loaderTruck.activeSelf);
        Collider stone = Body<MeshCollider>("Stone", true);
        stone.gameObject.AddComponent<Rigidbody>();
        // A Stone landing on the slide loses its Rigidbody at once.
        Engine.Touch(ground, stone);
        Assert.Null(stone.GetComponent<Rigidbody>());
        // Five seconds later (not at 4.9 s, done at 5.1 s), the controls and loader appear, the
        // player is told to load the trolley, and the free-look camera follows the truck from 15
        // units.
        Engine.Run(4.9f);
        Assert.False(slide.loaderTruck.activeSelf);
        Engine.Run(0.2f);
        FreeLookCam cam = Object.FindObjectOfType<FreeLookCam>();
        Assert.Equal(("put stones in loader troley", slide.vehicle), (ai.msnInstruction.text, cam.Target));
        Assert.Equal(15f, cam.GetComponent<ProtectCameraFromWallClip>().closestDistance);
        Assert.True(slide.carControls.activeSelf && slide.excavatorControls.activeSelf && slide.loaderTruck.activeSelf);
    }

    [Fact]
    public void CheckpointsFillMission10sBarEachOnce()
    {
        Play(10, Mission.Mission10);
        (ai.freeLookCam, ai.filledImg, ai.workPercent) = (Make("FreeLook"), Add<Image>("Fill"), Bar());
        Collider[] points = { Body<BoxCollider>("CheckPoint", true, level), Body<BoxCollider>("CheckPoint", true, level) };
        points[0].gameObject.AddComponent<CheckPoint>();
        points[1].gameObject.AddComponent<CheckPoint>();
        Collider body = Body<BoxCollider>("vehicleBody");
        Engine.Step();
        // Mission 10 starts at 0.00% with the free-look camera hidden.
        Assert.Equal(("0.00%", false), (ai.workPercent.text, ai.freeLookCam.activeSelf));
        Engine.Touch(points[0], body);
        // The repeated touch of the same checkpoint adds nothing: two points are worth 50% each,
        // and only the second point completes.
        Engine.Touch(points[0], body);
        Assert.Equal(("50.00%", false), (ai.workPercent.text, Complete));
        Engine.Touch(points[1], body);
        Assert.True(Complete);
    }

    [Fact]
    public void TheFinishLineCompletesTheLevel()
    {
        Play(1);
        Collider finish = Add<GameComplete>("Finish").gameObject.AddComponent<BoxCollider>();
        Engine.Step();
        // A vehicleBody touching the GameComplete object finishes the level at once.
        Engine.Touch(finish, Body<BoxCollider>("vehicleBody", true));
        Assert.True(Complete);
    }

    [Fact]
    public void HittingTheWaterSplashesAndEndsTheGameOneAndAHalfSecondsLater()
    {
        Play(1);
        gameOver water = Add<gameOver>("Water");
        water.waterParticles = Engine.Prefab(Make("Splash", tag: "Splash"));
        Collider box = water.gameObject.AddComponent<BoxCollider>(), vehicle = Body<BoxCollider>("vehicleBody");
        vehicle.transform.position = new Vector3(0, 2, 0);
        Engine.Step();
        Engine.Touch(vehicle, box);
        // With the vehicle at height 2, the first contact puts the splash at (0, 1, 0) and turns
        // the water's box into a trigger.
        Assert.Equal((new Vector3(0, 1, 0), true), (GameObject.FindWithTag("Splash").transform.position, box.isTrigger));
        // The repeated contact must not bring the panel forward: game over shows between 1.4 s and
        // 1.6 s after the first contact.
        Engine.Touch(vehicle, box);
        Engine.Run(1.4f);
        Assert.False(gm.pnGameOver.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gm.pnGameOver.activeSelf);
    }

    [Fact]
    public void ATriggerContactWithTheWaterEndsTheGameAtOnce()
    {
        Play(1);
        Collider box = Add<gameOver>("Water").gameObject.AddComponent<BoxCollider>();
        // When the water is already a trigger, a MainPlayer contact ends the game at once, with no
        // delay.
        box.isTrigger = true;
        Engine.Step();
        Engine.Touch(Body<BoxCollider>("MainPlayer"), box);
        Assert.True(gm.pnGameOver.activeSelf);
    }

    [Fact]
    public void TheCarsCutSceneRunsAtHalfSpeedAndCompletesAfterSevenGameSeconds()
    {
        Play(1);
        carsOnTrack cars = Add<carsOnTrack>("Cars", level);
        (cars.endValue, cars.myCam, cars.rccCam, cars.vehicle, cars.rccCanvas) = (100, Make("Cam", active: false), Make("RccCam"), Make("Car"), gm.rccCanvas);
        Engine.Step();
        // The cutscene halves Time.timeScale, shows its own camera and hides the RCC camera, the
        // vehicle and the canvas.
        Assert.Equal((0.5f, true, false, false, false), (Time.timeScale, cars.myCam.activeSelf, cars.rccCam.activeSelf, cars.vehicle.activeSelf, cars.rccCanvas.activeSelf));
        // Completion falls between 13.8 s and 14.1 s of Engine.Run, which is 6.9 to 7.05 game
        // seconds at half speed; just before it, the cars are at z 10 to 13.
        Engine.Run(13.8f);
        Assert.False(Complete);
        Assert.InRange(cars.transform.position.z, 10f, 13f);
        Engine.Run(0.3f);
        Assert.True(Complete);
    }
}
