// The start: does the host's part that the engine plays in the game (see README.md). It builds one
// scene from the game's own classes and runs it frame by frame through the engine's stand-in,
// drawing the HUD once a second.
using UnityEngine;
using GamePirate;
using GamePirate_IA;
using GameUtils;

public static class Program
{
    public static void Main()
    {
        GameObject player = BuildScene();
        for (int frame = 0; frame <= 6 * 60; frame++)
        {
            // In place of the player's own steering, which no script here does.
            player.transform.position += player.transform.forward * 0.25f;
            StandIn.Frame(frame % 60 == 0);
        }
    }

    public static GameObject Player(Vector3 position)
    {
        GameObject player = new GameObject("PlayerShipMove");
        player.transform.position = position;
        player.AddComponent<Health>();
        player.AddComponent<BoxCollider>().size = new Vector3(4, 4, 8);
        return player;
    }

    /// <summary>The supply crate, a trigger that heals what enters it.</summary>
    public static GameObject SupplyTemplate()
    {
        GameObject supply = StandIn.Template("Supply");
        supply.AddComponent<Supply>();
        BoxCollider box = supply.AddComponent<BoxCollider>();
        box.size = new Vector3(2, 2, 2);
        box.isTrigger = true;
        return supply;
    }

    /// <summary>An enemy ship, kept out of the scene for a trigger to copy in.</summary>
    public static GameObject EnemyShipTemplate()
    {
        GameObject ship = StandIn.Template("EnemyShip");
        ship.AddComponent<Health>();
        ship.AddComponent<Rigidbody>();
        ship.AddComponent<BoxCollider>().size = new Vector3(4, 4, 8);
        CarController car = ship.AddComponent<CarController>();
        ForceShip force = ship.AddComponent<ForceShip>();
        force.accel = 1;
        ship.AddComponent<PointAttackShip>();
        EnemyMovement movement = ship.AddComponent<EnemyMovement>();
        movement.m_Car = car;
        movement.mForceShip = force;
        TiggerAttack attack = ship.AddComponent<TiggerAttack>();
        attack.m_Car = car;
        attack.Owner = ship;
        Vehicle vehicle = ship.AddComponent<Vehicle>();
        vehicle.ExplosionDead = StandIn.Template("Explosion");
        vehicle.Supply = SupplyTemplate();
        return ship;
    }

    public static GameObject BuildScene()
    {
        GameObject player = Player(Vector3.zero);
        Health health = player.GetComponent<Health>();
        new GameObject("mCameraNode").AddComponent<CameraControl>().m_Character = player;

        new GameObject("EnemyManager").AddComponent<EnemyManager>();
        new GameObject("Tutorial1").AddComponent<Tutorial1>().CountObjetivo = 3;
        new GameObject("Tutorial2").AddComponent<Tutorial2>().CountObjetivo = 2;
        new GameObject("WinForce").AddComponent<WinForce>();

        GameObject hud = new GameObject("HUD");
        hud.AddComponent<PlayerHeardGUI>().mHealth = health;
        hud.AddComponent<PlayerTextGUITutorial1>().mHealth = health;
        hud.AddComponent<PlayerTextGUITutorial2>().mHealth = health;

        // The player meets the checkpoint after 1 s, comes within reach of the spawn after about
        // 2.7 s and takes the crate after about 3.7 s; the ship is spawned facing the player.
        GameObject checkPoint = new GameObject("CheckPoint");
        checkPoint.transform.position = new Vector3(0, 0, 20);
        checkPoint.AddComponent<Tutorial1CheckPoint>();
        BoxCollider gate = checkPoint.AddComponent<BoxCollider>();
        gate.size = new Vector3(10, 10, 2);
        gate.isTrigger = true;

        GameObject spawn = new GameObject("SpawnShip");
        spawn.transform.position = new Vector3(0, 0, 150);
        spawn.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        TriggerTuto2 trigger = spawn.AddComponent<TriggerTuto2>();
        trigger.instanceObject = EnemyShipTemplate();
        trigger.Radio = 110;

        Object.Instantiate(SupplyTemplate(), new Vector3(0, 0, 60), Quaternion.identity);

        GameObject billBoard = new GameObject("BillBoard");
        billBoard.transform.position = new Vector3(10, 0, 30);
        billBoard.AddComponent<BillBoard3D>();
        return player;
    }
}
