/*
 * Drives the game's scripts through StandIn.Frame and checks camera, HUD, tutorial, trigger,
 * enemy, steering, wind and billboard behaviour by their visible results. Each test builds its
 * objects in the one shared scene, advances whole frames with Run, where 60 frames make one second
 * of Time.time, then reads positions, counters and private fields. DrawFrame runs the one kind of
 * frame that sends OnGUI and captures what the labels print. Enemy ships come from Program's
 * templates through Instantiate, so each copy wakes holding references to its own components.
 */
using System;
using System.IO;
using System.Reflection;
using GamePirate;
using GamePirate_IA;
using GameUtils;
using UnityEngine;
using Xunit;

/// <summary>Counts its copies woken in the scene.</summary>
public class Counted : MonoBehaviour
{
    /// <summary>
    /// Static, so it counts across every copy and is set back to 0 before each test by the
    /// GameTests constructor.
    /// </summary>
    public static int awakened;

    /// <summary>
    /// Reached from AddComponent on a scene object or from Instantiate on each copy; a Counted on a
    /// template never gets here until copied.
    /// </summary>
    void Awake()
    {
        awakened++;
    }
}

/// <summary>
/// Each job joined as the example joins it, run through the stand-in's frame loop. One class, so
/// the tests run one at a time over the stand-in's one scene.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this clears the scene, pending Invoke calls
    /// and the clock before every test; without it one test's objects would keep running in the
    /// next.
    /// </summary>
    public GameTests()
    {
        StandIn.Clear();
        Counted.awakened = 0;
    }

    /// <summary>
    /// Passes false, so no OnGUI is sent and nothing prints; each frame moves Time.time on by 1/60
    /// s, so Run(60) is one second.
    /// </summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            StandIn.Frame(false);
        }
    }

    /// <summary>
    /// GUI.Label writes each label to Console.Out, so the output is captured for one drawn frame,
    /// and the finally puts the console back even when a script throws. TrimEnd drops the last
    /// newline, so a single label comes back as its bare text.
    /// </summary>
    static string DrawFrame()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            StandIn.Frame(true);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString().TrimEnd();
    }

    /// <summary>
    /// Only finds a non-public field declared on the object's own class; with these flags GetField
    /// skips private fields of a base class, and a missing field makes GetValue throw on null.
    /// </summary>
    static object Private(object target, string field) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    /// <summary>
    /// Compares by straight-line distance, so the tolerance bounds all three axes together.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.1f) =>
        Assert.True(Vector3.Distance(expected, actual) < tolerance,
            $"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");

    /// <summary>
    /// AddComponent wakes the camera before m_Character is set; the character is in place by the
    /// first Frame, where Start runs.
    /// </summary>
    static CameraControl Camera(GameObject character)
    {
        CameraControl camera = new GameObject("mCameraNode").AddComponent<CameraControl>();
        camera.m_Character = character;
        return camera;
    }

    /// <summary>
    /// Builds a fresh template each call, which is never in the scene, and copies it in; the copy's
    /// m_Car, mForceShip and Owner fields are remapped to its own components, while its explosion
    /// and supply templates stay shared.
    /// </summary>
    static GameObject Ship(Vector3 position, Quaternion rotation) =>
        (GameObject)UnityEngine.Object.Instantiate(Program.EnemyShipTemplate(), position, rotation);

    static EnemyManager Manager() => new GameObject("EnemyManager").AddComponent<EnemyManager>();

    [Fact]
    public void CameraFollowsThePlayerAndStopsOnceItsHealthIsZero()
    {
        // The fallback camera gets no character; the test expects it at (0, 5, -15), the same
        // orbit offset taken from the origin, where this Player object stands.
        GameObject named = new GameObject("Player");
        named.AddComponent<Health>();
        CameraControl fallback = new GameObject("Fallback").AddComponent<CameraControl>();
        GameObject player = Program.Player(new Vector3(10, 0, 10));
        CameraControl camera = Camera(player);
        Run(120);
        // Orbit angle 90 at distance 15: 15 behind on -z, PosY 5 up, looking at the player raised by 5.
        Near(new Vector3(10, 5, -5), camera.transform.position);
        Near(Vector3.forward, camera.transform.forward, 0.01f);
        Near(new Vector3(0, 5, -15), fallback.transform.position);

        // With health 0 the player jumps 40 units on x and z, and after 10 frames the camera is
        // still expected at its old spot.
        player.GetComponent<Health>().currentHealth = 0;
        player.transform.position = new Vector3(50, 0, 50);
        Run(10);
        Near(new Vector3(10, 5, -5), camera.transform.position);
    }

    [Fact]
    public void OrbitTurnsAndRisesByStepsWithinItsBoundsUntilStopped()
    {
        CameraControl camera = Camera(Program.Player(Vector3.zero));
        // The test expects no turn through the first 60 frames, then one step of 1.5 degrees down
        // from 0, which reads 358.5. Every expected angle is a multiple of 1.5, which floats hold
        // exactly, so Equal needs no tolerance.
        camera.MoverDerecha();
        Run(60);
        Assert.Equal(0f, (float)Private(camera, "angleXZ"));
        Run(2);
        Assert.Equal(358.5f, (float)Private(camera, "angleXZ"));
        camera.Detener();
        // Turning the other way starts at once: two steps of 1.5 take 358.5 to 361.5, and one more
        // frame is expected to give 0.
        camera.MoverIzqda();
        Run(2);
        Assert.Equal(361.5f, (float)Private(camera, "angleXZ"));
        Run(1);
        Assert.Equal(0f, (float)Private(camera, "angleXZ"));

        camera.Detener();
        // Eight frames of lowering are expected to stop at 1.5; the 30 frames of rising are
        // checked only against a band of 5 to 5.2.
        camera.MoverDown();
        Run(8);
        Assert.Equal(1.5f, camera.PosY);
        camera.Detener();
        camera.MoverUp();
        Run(30);
        Assert.InRange(camera.PosY, 5f, 5.2f);
        float posY = camera.PosY;
        camera.Detener();
        Run(5);
        Assert.Equal(posY, camera.PosY);
        Assert.Equal(0f, (float)Private(camera, "angleXZ"));
    }

    [Fact]
    public void CameraLooksPastThePlayerAtTheNearestEnemy()
    {
        GameObject player = Program.Player(Vector3.zero);
        CameraControl camera = Camera(player);
        EnemyManager manager = Manager();
        // Near_Enemy loops over an empty list and returns its starting null.
        Assert.Null(manager.Near_Enemy(Vector3.zero));
        GameObject near = new GameObject("Near"), far = new GameObject("Far");
        near.transform.position = new Vector3(30, 0, 0);
        far.transform.position = new Vector3(0, 0, 60);
        // far goes in first, so choosing near depends on the distance test, not list order: from
        // the origin far gives 60, then near gives 30 and replaces it.
        manager.ListShip.Add(far);
        manager.ListShip.Add(near);

        // The test expects two calls to leave look mode off and a third to turn it on.
        camera.CameraLookIAOn();
        camera.CameraLookIAOn();
        Assert.False(camera.IsCameraLookIA());
        camera.CameraLookIAOn();
        Assert.True(camera.IsCameraLookIA());
        Run(600);
        // The far side of the player from the ship at +x, half the distance of 15 up.
        Near(new Vector3(-15, 7.5f, 0), camera.transform.position, 0.5f);

        camera.CameraLookIAOff();
        Assert.False(camera.IsCameraLookIA());
        // A one-second look: after 30 frames (0.5 s) it is still on, and after 62 frames (about
        // 1.03 s) it is expected off.
        camera.CameraLookIATemp(1);
        Run(30);
        Assert.True(camera.IsCameraLookIA());
        Run(32);
        Assert.False(camera.IsCameraLookIA());
    }

    [Fact]
    public void GameHudShowsHealthKillsAndShipsInPlay()
    {
        GameObject player = Program.Player(Vector3.zero);
        EnemyManager manager = Manager();
        PlayerHeardGUI hud = new GameObject("HUD").AddComponent<PlayerHeardGUI>();
        hud.mHealth = player.GetComponent<Health>();
        GameObject sunk = new GameObject("Sunk");
        manager.ListShip.AddRange(new[] { sunk, new GameObject("A"), new GameObject("B") });
        // DecrementaCountShip both removes the ship and adds 1 to ShipKiller, leaving count 2 and
        // kills 1.
        manager.DecrementaCountShip(sunk);
        Assert.Equal(" Health 100/ Kill 1/ CountShip 2", DrawFrame());
        hud.mHealth.currentHealth = 70;
        // countShip reads ListShip.Count at draw time, so clearing the list shows 0 while the kill
        // count stays 1.
        manager.ListShip.Clear();
        Assert.Equal(" Health 70/ Kill 1/ CountShip 0", DrawFrame());
    }

    [Fact]
    public void CheckPointCountsOnlyThePlayerShipOnce()
    {
        // The player's 4 by 4 by 8 box at z = -20 spans z from -24 to -16, clear of the 1-unit
        // checkpoint and rock at the origin.
        GameObject player = Program.Player(new Vector3(0, 0, -20));
        CameraControl camera = Camera(player);
        Tutorial1 tutorial = new GameObject("Tutorial1").AddComponent<Tutorial1>();
        tutorial.CountObjetivo = 3;
        new GameObject("HUD").AddComponent<PlayerTextGUITutorial1>().mHealth = player.GetComponent<Health>();
        GameObject checkPoint = new GameObject("CheckPoint");
        checkPoint.AddComponent<Tutorial1CheckPoint>();
        checkPoint.AddComponent<BoxCollider>().isTrigger = true;
        // A plain box overlapping the trigger from the first frame; the test expects the
        // checkpoint to count nothing for it and stay.
        GameObject rock = new GameObject("Rock");
        rock.AddComponent<BoxCollider>();
        Run(1);
        Assert.True(checkPoint);
        Assert.Equal(0, tutorial.GetCurrentCheckPoint());

        camera.CameraLookIAOn();
        camera.SetObjectLookIA(rock);
        // Moving the player onto the origin makes a new overlapping pair, so Frame sends
        // OnTriggerEnter once; a pair already touching is not entered again.
        player.transform.position = Vector3.zero;
        Run(2);
        Assert.Equal(1, tutorial.GetCurrentCheckPoint());
        Assert.False(camera.IsCameraLookIA());
        Assert.Null(Private(camera, "enemy"));
        Assert.False(checkPoint);
        Assert.Equal(" Health 100/ Check Point 1 / Count Check Point 3", DrawFrame());
    }

    [Fact]
    public void SunkShipCountsOnceInTutorial2AndEnemyManager()
    {
        GameObject player = Program.Player(new Vector3(0, 0, -100));
        EnemyManager manager = Manager();
        Tutorial2 tutorial = new GameObject("Tutorial2").AddComponent<Tutorial2>();
        tutorial.CountObjetivo = 2;
        new GameObject("HUD").AddComponent<PlayerTextGUITutorial2>().mHealth = player.GetComponent<Health>();
        GameObject ship = Ship(Vector3.zero, Quaternion.identity);
        manager.ListShip.Add(ship);
        // One frame first, so Start has run on every new behaviour before the ship's health drops
        // to 0.
        Run(1);
        ship.GetComponent<Health>().currentHealth = 0;
        Run(30);
        Assert.Equal(1, tutorial.Count);
        Assert.Equal(1, manager.ShipKiller);
        Assert.Empty(manager.ListShip);
        Assert.Equal(" Health 100/ Kill Ship 1 / Count Ship 2", DrawFrame());
    }

    [Fact]
    public void SupplyHealsWhatHasHealthAndIsUsedUp()
    {
        // The crate copy is a 2-unit trigger at z = 10; the 1-unit driftwood at the same spot,
        // which has no Health, overlaps it on the first frame and is expected not to use it up.
        GameObject crate = (GameObject)UnityEngine.Object.Instantiate(Program.SupplyTemplate(), new Vector3(0, 0, 10), Quaternion.identity);
        GameObject driftwood = new GameObject("Driftwood");
        driftwood.transform.position = new Vector3(0, 0, 10);
        driftwood.AddComponent<BoxCollider>();
        Run(1);
        Assert.True(crate);

        GameObject player = Program.Player(new Vector3(0, 0, 10));
        Run(1);
        // Any healed value from 130 to 160 passes.
        Assert.InRange(player.GetComponent<Health>().currentHealth, 130, 160);
        Assert.False(crate);
    }

    [Fact]
    public void TriggerTuto2SpawnsOneRegisteredShipAndRemovesItself()
    {
        Program.Player(Vector3.zero);
        EnemyManager manager = Manager();
        GameObject spawn = new GameObject("Spawn");
        spawn.transform.position = new Vector3(0, 0, 100);
        // AngleAxis(180, up) is (0, 1, 0, cos 90°), and it turns forward (0, 0, 1) into (2 cos
        // 90°, 0, -1); cos 90° in float is about -4e-8 rather than 0, hence the 1e-4 tolerance.
        spawn.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        TriggerTuto2 trigger = spawn.AddComponent<TriggerTuto2>();
        trigger.instanceObject = Program.EnemyShipTemplate();
        trigger.DeadTigger = true;
        Run(1);
        GameObject ship = Assert.Single(manager.ListShip);
        Near(new Vector3(0, 0, 100), ship.transform.position, 1e-4f);
        Near(new Vector3(0, 0, -1), ship.transform.forward, 1e-4f);
        Assert.False(spawn);
        // Ten more frames: still one ship, so nothing spawns twice, and it is expected to have
        // moved toward -z.
        Run(10);
        Assert.Single(manager.ListShip);
        Assert.True(ship.transform.position.z < 100);
    }

    [Fact]
    public void TriggersSpawnOnceAndOnlyWhenArmedAndNear()
    {
        Program.Player(Vector3.zero);
        EnemyManager manager = Manager();
        GameObject template = Program.EnemyShipTemplate();
        // The template itself never wakes, so awakened counts only copies.
        GameObject buoy = StandIn.Template("Buoy");
        buoy.AddComponent<Counted>();

        // Idle keeps band at its default, Far stands 300 units from the player, Once and Buoys are
        // near with band false; five frames should give one ship and one buoy copy, named by
        // CopyIntoScene with (Clone) appended.
        new GameObject("Idle").AddComponent<Trigger>().instanceObject = template;
        Trigger far = new GameObject("Far").AddComponent<Trigger>();
        far.transform.position = new Vector3(0, 0, 300);
        far.instanceObject = template;
        far.band = false;
        Trigger once = new GameObject("Once").AddComponent<Trigger>();
        once.instanceObject = template;
        once.band = false;
        Trigger buoys = new GameObject("Buoys").AddComponent<Trigger>();
        buoys.instanceObject = buoy;
        buoys.band = false;
        Run(5);
        Assert.Single(manager.ListShip);
        Assert.Equal(1, Counted.awakened);
        Assert.True(once);
        Assert.True(GameObject.Find("Buoy(Clone)"));
    }

    [Fact]
    public void EnemyTurnsTowardTheAttackPointThenSailsStraightAtIt()
    {
        GameObject player = Program.Player(new Vector3(0, 0, -100));
        GameObject ship = Ship(Vector3.zero, Quaternion.identity);
        ForceShip force = ship.GetComponent<ForceShip>();
        // The ship faces +z with the player 100 behind it, so full steering of 1 is expected on
        // the first frame.
        Run(1);
        Assert.Equal(1, force.steering);
        // Capped at 600 frames (ten seconds) so a ship that never straightens still ends the loop.
        for (int frames = 0; force.steering != 0 && frames < 600; frames++)
        {
            Run(1);
        }
        Vector3 toPlayer = player.transform.position - ship.transform.position;
        Assert.InRange(Vector3.Angle(ship.transform.forward, toPlayer), 0f, 20f);
        float distance = toPlayer.magnitude;
        // Thirty frames are half a second, so closing 4.5 to 5.1 units means about 10 units a
        // second.
        Run(30);
        Assert.Equal(0, force.steering);
        Assert.InRange(Vector3.Distance(player.transform.position, ship.transform.position), distance - 5.1f, distance - 4.5f);
    }

    /// <summary>
    /// Destroy makes the objects count as null at once, so Live skips them and the next call's
    /// raycasts do not see them; GetComponent still works after Destroy because it reads the
    /// object's own list.
    /// </summary>
    static float SteeringBeside(Vector3 at, params Vector3[] rocks)
    {
        GameObject ship = Ship(at, Quaternion.identity);
        GameObject[] placed = Array.ConvertAll(rocks, position =>
        {
            GameObject rock = new GameObject("Rock");
            rock.transform.position = position;
            rock.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
            return rock;
        });
        Run(1);
        UnityEngine.Object.Destroy(ship);
        Array.ForEach(placed, UnityEngine.Object.Destroy);
        return ship.GetComponent<ForceShip>().steering;
    }

    [Fact]
    public void EnemySteersOffBoxesAheadFirstThenLeftOrRight()
    {
        // With nothing near, 0; a box 10 to +x gives -1 and one 10 to -x gives 1; a box 10 ahead
        // gives 1 alone and -1 when another lies 10 to -x.
        Program.Player(new Vector3(0, 0, 100));
        Assert.Equal(0, SteeringBeside(new Vector3(5, 0, 0)));
        Assert.Equal(-1, SteeringBeside(new Vector3(5, 0, 0), new Vector3(5, 0, 10), new Vector3(-5, 0, 0)));
        Assert.Equal(1, SteeringBeside(new Vector3(-5, 0, 0), new Vector3(-5, 0, 10)));
        Assert.Equal(-1, SteeringBeside(Vector3.zero, new Vector3(10, 0, 0)));
        Assert.Equal(1, SteeringBeside(Vector3.zero, new Vector3(-10, 0, 0)));
    }

    [Fact]
    public void EnemyWithoutAttackPointHeadsForTheOrigin()
    {
        Program.Player(new Vector3(0, 0, 100));
        // No PointAttackShip here; it faces -z toward the origin, away from the player, and is
        // expected to hold straight and gain 1 unit in six frames.
        GameObject bare = new GameObject("Bare");
        bare.transform.position = new Vector3(0, 0, 50);
        bare.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        ForceShip force = bare.AddComponent<ForceShip>();
        force.accel = 1;
        EnemyMovement movement = bare.AddComponent<EnemyMovement>();
        movement.m_Car = bare.AddComponent<CarController>();
        movement.mForceShip = force;
        Run(6);
        Assert.Equal(0, force.steering);
        Near(new Vector3(0, 0, 49), bare.transform.position, 0.01f);
    }

    [Fact]
    public void DeadShipExplodesOnceSinksDropsItsSupplyAndIsRemoved()
    {
        Program.Player(new Vector3(0, 0, -100));
        EnemyManager manager = Manager();
        new GameObject("Tutorial2").AddComponent<Tutorial2>();
        GameObject template = Program.EnemyShipTemplate();
        // ExplosionDead is a template that CopyIntoScene does not remap, so every ship copy shares
        // it and Counted added here wakes once per copy made from it.
        template.GetComponent<Vehicle>().ExplosionDead.AddComponent<Counted>();
        GameObject ship = (GameObject)UnityEngine.Object.Instantiate(template, new Vector3(10, 0, 20), Quaternion.identity);
        manager.ListShip.Add(ship);
        Run(1);
        ship.GetComponent<Health>().currentHealth = 0;
        Run(2);
        Assert.Equal(1, Counted.awakened);
        Vector3 sinking = ship.transform.position;
        Assert.True(sinking.y < 0);
        for (int frames = 0; ship && frames < 1000; frames++)
        {
            Run(1);
        }
        Assert.False(ship);
        Assert.Equal(1, Counted.awakened);
        Near(new Vector3(sinking.x, 0, sinking.z), GameObject.Find("Supply(Clone)").transform.position, 1e-4f);
        Assert.Equal(1, manager.ShipKiller);
        Assert.Empty(manager.ListShip);
    }

    /// <summary>
    /// A vehicle with none of the enemy drive scripts; one frame runs its Start with these limits
    /// already set.
    /// </summary>
    static Vehicle Boat(Vector3 at)
    {
        GameObject boat = new GameObject("Boat");
        boat.transform.position = at;
        boat.AddComponent<Health>();
        boat.AddComponent<Rigidbody>();
        boat.AddComponent<BoxCollider>();
        Vehicle vehicle = boat.AddComponent<Vehicle>();
        vehicle.m_dMaxSpeed = 20;
        vehicle.m_dMaxForce = 100;
        vehicle.m_dMaxTurnRate = 2;
        Run(1);
        return vehicle;
    }

    [Fact]
    public void ArriveAsVehicleSetsItUpSlowsNearTheTargetAndSeparatesFromABox()
    {
        Vehicle vehicle = Boat(Vector3.zero);
        vehicle.SetTargetSeek(new Vector3(0, 0, 30));
        // Expected forces are a wanted velocity minus the boat's velocity (1, 0, 1): 30 ahead
        // wants (0, 0, 20), the full m_dMaxSpeed, and 0.6 ahead wants (0, 0, 10).
        Near(new Vector3(-1, 0, 19), vehicle.m_pSteering.Calculate(), 1e-3f);
        vehicle.SetTargetSeek(new Vector3(0, 0, 0.6f));
        Near(new Vector3(-1, 0, 9), vehicle.m_pSteering.Calculate(), 1e-3f);
        Assert.Equal(20, vehicle.MaxSpeed(), 3);

        GameObject rock = new GameObject("Rock");
        rock.transform.position = new Vector3(15, 0, 0);
        rock.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        // The 2-unit box 15 to +x is expected to add 500/60 × 10, about 83.3, on -x, leaving z at
        // 9.
        Near(new Vector3(-1 - 500 / 60f * 10, 0, 9), vehicle.m_pSteering.Calculate(), 1e-2f);
    }

    [Fact]
    public void SeekFleeEvadeAndWanderEachAlone()
    {
        Vehicle vehicle = Boat(new Vector3(3, 0, 4));
        vehicle.m_dMaxSpeed = 5;
        vehicle.SetTargetSeek(new Vector3(3, 0, 14));
        vehicle.SetTargetFlee(new Vector3(3, 0, 14));
        // One behaviour on per instance, so each Calculate shows that behaviour alone on the same
        // boat.
        SteeringBehavior Only(Action<SteeringBehavior> on)
        {
            SteeringBehavior steering = new SteeringBehavior(vehicle);
            on(steering);
            return steering;
        }
        // At max speed 5: toward (3, 0, 14) from (3, 0, 4) wants (0, 0, 5), minus (1, 0, 1) gives
        // (-1, 0, 4); away wants (0, 0, -5), giving (-1, 0, -6).
        Near(new Vector3(-1, 0, 4), Only(s => s.SeekOn()).Calculate(), 1e-3f);
        Near(new Vector3(-1, 0, -6), Only(s => s.FleeOn()).Calculate(), 1e-3f);
        SteeringBehavior wander = Only(s => s.WanderOn());
        PropertySteeringBehavior tuning = (PropertySteeringBehavior)Private(wander, "mProStrBeh");
        tuning.m_dWanderRadius = 5;
        tuning.m_dWanderDistance = 1;
        Near(new Vector3(4, 0, 5), wander.Calculate(), 1e-3f);
        Vector3 evade = Only(s => s.EvadeOn()).Calculate();
        Assert.True(evade.x < -1 && evade.z < -1);

        // At 16 units the flee target is expected to give exactly zero, though at 10 it gave (-1,
        // 0, -6).
        vehicle.SetTargetFlee(new Vector3(3, 0, 20));
        Near(Vector3.zero, Only(s => s.FleeOn()).Calculate(), 1e-6f);
    }

    [Fact]
    public void SummingMethodsClampStopAndDitherAsWritten()
    {
        Vehicle vehicle = Boat(Vector3.zero);
        vehicle.m_dMaxSpeed = 5;
        vehicle.m_dMaxForce = 2;
        vehicle.SetTargetSeek(new Vector3(0, 0, 10));
        vehicle.SetTargetFlee(new Vector3(0, 0, 100));
        SteeringBehavior seek = new SteeringBehavior(vehicle), evade = new SteeringBehavior(vehicle);
        seek.SeekOn();
        evade.EvadeOn();
        // Evade flees the flee target, not the seek target, under every method.
        for (int method = 0; method < 3; method++)
        {
            // Under methods 0, 1 and 2, seek 10 ahead is expected to come out at exactly
            // m_dMaxForce, 2.
            seek.Set_Summing_Method(method);
            Assert.Equal(2, seek.Calculate().magnitude, 4);
            evade.Set_Summing_Method(method);
            vehicle.SetTargetFlee(new Vector3(0, 0, 100));
            Near(Vector3.zero, evade.Calculate(), 1e-6f);
            vehicle.SetTargetFlee(new Vector3(0, 0, -5));
            Assert.True(evade.Calculate().z > 1);
        }
        vehicle.m_dMaxForce = 0;
        seek.Set_Summing_Method(1);
        Near(Vector3.zero, seek.Calculate(), 1e-6f);

        // Arrive adds separation only when weighted.
        vehicle.m_dMaxForce = 1000;
        GameObject rock = new GameObject("Rock");
        rock.transform.position = new Vector3(15, 0, 0);
        rock.AddComponent<BoxCollider>();
        // Method 2 is read first; after 0 and then 7, x is expected to be over 80 lower than that
        // reading.
        vehicle.m_pSteering.Set_Summing_Method(2);
        Vector3 dithered = vehicle.m_pSteering.Calculate();
        vehicle.m_pSteering.Set_Summing_Method(0);
        vehicle.m_pSteering.Set_Summing_Method(7);
        Assert.True(vehicle.m_pSteering.Calculate().x < dithered.x - 80);
    }

    [Fact]
    public void OnIsTrueForEachActiveBehaviourAndOffClearsOnlyThat()
    {
        SteeringBehavior steering = new SteeringBehavior(Boat(Vector3.zero));
        steering.SeekOn();
        Assert.True(steering.isSeekOn());
        // Turning off a behaviour that was never on leaves the others as they are.
        steering.FleeOff();
        Assert.True(steering.isSeekOn());
        Assert.False(steering.isFleeOn());
        steering.SeekOff();
        Assert.False(steering.isSeekOn());
        steering.WanderOn();
        steering.SeekOn();
        steering.FleeOn();
        Assert.True(steering.isWanderOn());
        Assert.True(steering.isSeekOn());
        Assert.False(steering.isArriveOn());
        steering.WanderOff();
        Assert.False(steering.isWanderOn());
        Assert.True(steering.isSeekOn());
        // Seek and flee, both at the boat itself, each pull back against its velocity (1, 0, 1).
        Near(new Vector3(-2, 0, -2), steering.Calculate(), 1e-3f);
    }

    [Fact]
    public void WindFindsOrMakesItsInstanceAndStepsTowardEachNewTarget()
    {
        // The constructor cleared the scene, so this read is expected to create a WinForce on an
        // object named WinForce and keep returning it.
        WinForce made = WinForce.instance;
        Assert.Same(made, GameObject.Find("WinForce").GetComponent<WinForce>());
        Assert.Same(made, WinForce.instance);
        StandIn.Clear();
        WinForce wind = new GameObject("Wind").AddComponent<WinForce>();
        Assert.Same(wind, WinForce.instance);

        // For 30 frames the angle stays 0, and the force (cos 0, 0, -sin 0) is (1, 0, 0).
        Run(30);
        Assert.Equal(0f, wind.Currentangle);
        Near(Vector3.right, wind._windforce, 1e-4f);
        // Past one second (62 frames) a new target is expected: angle from 0.05 to 2π, strength
        // from 20 to 100.
        Run(32);
        Assert.InRange((float)Private(wind, "Nextangle"), 0.05f, 2 * Mathf.PI);
        Assert.InRange((float)Private(wind, "NextForce"), 20f, 100f);
        float before = wind.Currentangle;
        // Each later frame steps the angle by 0.005, with the force at (cos a, 0, -sin a).
        Run(1);
        float angle = wind.Currentangle;
        Assert.Equal(before + 0.005f, angle, 4);
        Near(new Vector3(Mathf.Cos(angle), 0, -Mathf.Sin(angle)), wind._windforce, 1e-4f);
    }

    [Fact]
    public void BillboardFacesTheCameraNodeWhenThereIsOne()
    {
        // With no mCameraNode in the scene the board keeps its identity rotation, facing (0, 0,
        // 1).
        BillBoard3D alone = new GameObject("Alone").AddComponent<BillBoard3D>();
        Run(1);
        Near(Vector3.forward, alone.transform.forward, 1e-4f);

        GameObject node = new GameObject("mCameraNode");
        node.transform.position = new Vector3(-10, 10, 10);
        BillBoard3D board = new GameObject("Board").AddComponent<BillBoard3D>();
        Run(1);
        // The board is at the origin, so the node's normalized position is the direction to it:
        // (-10, 10, 10) gives about (-0.577, 0.577, 0.577).
        Near(node.transform.position.normalized, board.transform.forward, 1e-4f);
        node.transform.position = new Vector3(1, 0, -10);
        Run(1);
        Near(node.transform.position.normalized, board.transform.forward, 1e-4f);
    }
}
