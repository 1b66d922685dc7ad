/*
 * Drives a simulated mission scene frame by frame to check the enemy AI's behaviour: patrolling,
 * roaming, aiming and firing, hits on other surfaces, death reporting and cleanup, online damage,
 * remote copies and temporary AI. xUnit builds a new instance for each test, so the field
 * initializers load a fresh mission every time. Tests change that scene through the shared enemy
 * and player fields, advance time with Engine.Frame or Engine.Run, then assert. RunToFirstShot and
 * KillTemporaryAI are the shared steps that set up firing and death.
 */
using System.Collections.Generic;
using System.Linq;
using Belderix;
using Belderix.Enum;
using Belderix.Inventory;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class MissionTests
{
    /// <summary>
    /// The online tests reassign both fields after calling Scenes.Mission(true).
    /// </summary>
    TDKAI_Brain enemy = Scenes.Mission(false);
    Health player = Scenes.Find<Health>("Player");

    /// <summary>
    /// The gun is looked up on every read, so it follows enemy after a test reassigns it.
    /// </summary>
    WeaponInfo Gun
    {
        get { return enemy.Gun.GetComponent<WeaponInfo>(); }
    }

    /// <summary>
    /// Stops on the first frame the magazine falls below 30, or after 100 frames. A test that
    /// expects a shot then sees 29 rounds left.
    /// </summary>
    void RunToFirstShot()
    {
        for (int frame = 0; frame < 100 && Gun.AmmoLeft == 30; frame++)
            Engine.Frame();
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WithNoTargetTheEnemyPatrolsTheWayPointsInTurnWaitingAtEach(bool armed)
    {
        enemy.Target = null;
        // With the gun removed, the patrol is expected to run exactly as it does when armed.
        if (!armed)
            enemy.Gun = null;
        Transform wayPoints = Scenes.Find<Transform>("WayPoints");
        // Seeded with the starting waypoint, the loop stops at four entries, which is three
        // waypoint changes (0→1→2→0).
        var visits = new List<Transform> { enemy.waypoint };
        float arrived = 0;
        for (int frame = 0; frame < 2500 && visits.Count < 4; frame++)
        {
            Engine.Frame();
            if (enemy.waypoint != visits.Last())
            {
                visits.Add(enemy.waypoint);
                // The gap from the last approaching frame to the switch is the wait at the
                // waypoint, so it must be 5 to 5.1 seconds.
                Assert.InRange(Time.time - arrived, 5f, 5.1f);
            }
            // Reset on every frame the enemy is still farther than DistanceToWaypoint + 0.5, so
            // arrived ends on the last approaching frame.
            if ((enemy.transform.position - enemy.waypoint.position).magnitude > enemy.DistanceToWaypoint + .5f)
                arrived = Time.time;
        }
        // Maps each visit to its child index under WayPoints. First throws if a visit is none of
        // the first three children.
        Assert.Equal(new[] { 0, 1, 2, 0 }, visits.Select(w => Enumerable.Range(0, 3).First(i => wayPoints.GetChild(i) == w)));
    }

    [Fact]
    public void WithNoWayPointTheEnemyRoamsWithinTheRadiusAndRunsOnlyWhenFar()
    {
        var agent = enemy.GetComponent<NavMeshAgent>();
        enemy.waypoint = null;
        // Together, the two runs pin the first roam target to a moment between 2.9 and 3.1
        // seconds.
        Engine.Run(2.9f);
        Assert.Equal(0, agent.remainingDistance);

        Engine.Run(.2f);
        Assert.InRange(agent.remainingDistance, .01f, enemy.wanderRadius);
        Assert.Equal(enemy.walkSpeed, agent.speed);

        enemy.waypoint = Scenes.Find<Transform>("Tracker");
        // Sixty units away counts as far, so the agent must switch to RunSpeed.
        enemy.waypoint.position = new Vector3(0, 0, -60);
        Engine.Run(.1f);
        Assert.Equal(enemy.RunSpeed, agent.speed);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void InRangeAndAlertedTheEnemyAimsAndFiresAtItsRate(bool networkedPlayer)
    {
        if (networkedPlayer)
            player.gameObject.AddComponent<PhotonView>();
        RunToFirstShot();
        Assert.True(enemy.fireMode);
        Assert.Equal(29, Gun.AmmoLeft);
        // The first hit must leave 100 - (10 * 0.5 + 5) = 90 health.
        Assert.Equal(100 - (10 * .5f + 5), player.health);

        // The second shot lands between 0.4 and 0.6 seconds after the first, which fixes the fire
        // rate.
        Engine.Run(.4f);
        Assert.Equal(29, Gun.AmmoLeft);
        Engine.Run(.2f);
        Assert.Equal(28, Gun.AmmoLeft);
        Engine.Run(2);
        Vector3 toPlayer = player.transform.position - enemy.Player.position;
        // Flattened so only the horizontal facing is compared, within 5 degrees.
        toPlayer.y = 0;
        Assert.InRange(Vector3.Angle(enemy.Player.forward, toPlayer), 0, 5);
        Assert.True(enemy.Gun.position == enemy.HandPosition.position);
    }

    [Fact]
    public void AMissShowsTheSurfacesEffectAndPushesALooseRigidbody()
    {
        // The test expects the first shot to strike this crate, not the player.
        var crate = new GameObject("Crate") { layer = Scenes.HitBoxLayer };
        crate.transform.position = new Vector3(0, 1.2f, 8);
        crate.AddComponent<CapsuleCollider>();
        crate.AddComponent<SurfaceType>().TypeOfSurface = Surface.wood;
        var body = crate.AddComponent<Rigidbody>();

        RunToFirstShot();

        Assert.Equal(100, player.health);
        Assert.True(body.velocity.z > 0);
        // The wood surface effect must appear instead of the generic miss effect.
        Assert.Contains(Engine.Objects, o => o.name == "woodEffect(Clone)");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "missEffect(Clone)");
    }

    [Theory]
    [InlineData(50, true, 30)]
    [InlineData(15, false, 30)]
    [InlineData(15, true, 0)]
    public void NoDamageOutOfRangeUnalertedOrWithAnEmptyMagazine(float distance, bool alert, int ammo)
    {
        player.transform.position = new Vector3(0, 0, distance);
        GameController.Instance.IsAlertEnemy = alert;
        Gun.AmmoLeft = ammo;

        Engine.Run(2);

        Assert.Equal(100, player.health);
        Assert.Equal(ammo, Gun.AmmoLeft);
    }

    [Fact]
    public void AtZeroHealthTheEnemyReportsOneKillStopsAndLaterDropsItsPickUps()
    {
        Engine.Run(.5f);
        Assert.True(Scenes.Find<Transform>("OffScreenIndicator").gameObject.activeSelf);
        // Two 60-point hits exceed full health. The second one also checks that the kill is
        // counted only once.
        enemy.health.Takedamage(60);
        enemy.health.Takedamage(60);
        Engine.Frame();
        Vector3 where = enemy.transform.position;

        // Up to 4.9 seconds the dead enemy stays in place and still exists. By 5.1 seconds it is
        // gone and its pick-up lies at the death spot.
        Engine.Run(4.9f);
        Assert.Equal(1, GameController.Instance.missionHandler.enemiesKilled);
        Assert.False(Scenes.Find<Transform>("OffScreenIndicator").gameObject.activeSelf);
        Assert.True(enemy.transform.position == where);
        Assert.True(enemy);

        Engine.Run(.2f);
        Assert.False(enemy);
        PickUpItem pickUp = Scenes.Find<PickUpItem>("PickUpItem(Clone)");
        Assert.True(pickUp.transform.position == where);
        Assert.Equal(new[] { InventoryType.Rifle, InventoryType.Ammo }, pickUp.items);
        Assert.Equal(1, GameController.Instance.missionHandler.enemiesKilled);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WithoutAIFeaturesADeadEnemyIsStillRemoved(bool temporary)
    {
        // Destroy takes effect at the end of the frame, so a frame runs before the kill.
        Object.Destroy(enemy.GetComponent<AIFeatures>());
        Engine.Frame();
        if (temporary)
            KillTemporaryAI();
        else
            enemy.health.Takedamage(100);

        Engine.Run(10.1f);

        Assert.False(enemy);
        Assert.DoesNotContain(Engine.Objects, o => o.name == "PickUpItem(Clone)");
    }

    [Fact]
    public void OnlineTheOwnerDamagesThroughTheNetworkAndVehiclesTakeFlatDamage()
    {
        // Both fields are replaced with the online mission's enemy and player.
        enemy = Scenes.Mission(true);
        player = Scenes.Find<Health>("Player");
        RunToFirstShot();
        Assert.Equal(90, player.health);

        // The enemy holds position, so the car placed midway between muzzle and hit box stays in
        // the line of fire.
        enemy.waypoint = enemy.transform;
        var car = new GameObject("Car");
        car.transform.position = (Gun.bulletspawn.position + Scenes.Find<Transform>("PlayerHitBox").position) / 2;
        car.AddComponent<CapsuleCollider>();
        car.AddComponent<PhotonView>();
        var carHealth = car.AddComponent<CarHealth>();
        Engine.Run(1.1f);
        // Two flat 10-point hits in 1.1 seconds leave 480. The player stays at 90.
        Assert.Equal(500 - 2 * 10, carHealth.health);
        Assert.Equal(90, player.health);
    }

    [Fact]
    public void ARemoteCopyOnlyReplaysFiringAndKeepsTheGunInHand()
    {
        enemy = Scenes.Mission(true);
        player = Scenes.Find<Health>("Player");
        // As a remote copy, it fires only when the animator plays the shooting state. The gun is
        // displaced to check that it is snapped back to the hand.
        enemy.GetComponent<PhotonView>().isMine = false;
        Scenes.Find<ShootAnimation>("Model").enabled = false;
        Scenes.Find<Animator>("Model").Play("Shoot Rifle", 2);
        enemy.Gun.position = new Vector3(5, 5, 5);

        Engine.Run(1);

        Assert.Equal(28, Gun.AmmoLeft);
        Assert.Equal(100, player.health);
        Assert.True(enemy.transform.position == Vector3.zero);
        Assert.True(enemy.Gun.position == enemy.HandPosition.position);
    }

    [Theory]
    [InlineData(false, true, true)]
    [InlineData(true, true, false)]
    [InlineData(true, false, false)]
    public void ATemporaryAIIsDestroyedWithItsTrackerTenSecondsAfterDeath(bool online, bool mine, bool dropsPickUps)
    {
        if (online)
            enemy.gameObject.AddComponent<PhotonView>().isMine = mine;
        TDKAI_Manager manager = KillTemporaryAI();
        GameObject tracker = manager.Tracker;

        // Both objects still exist at 9.9 seconds. The check at 10.1 seconds decides removal.
        Engine.Run(9.9f);
        Assert.True(tracker && manager);
        Engine.Run(.2f);

        Assert.Equal(!mine, tracker && manager);
        Assert.Equal(dropsPickUps, Engine.Objects.Any(o => o.name == "PickUpItem(Clone)"));
    }

    [Fact]
    public void ATemporaryAIAliveAgainInTimeIsKept()
    {
        TDKAI_Manager manager = KillTemporaryAI();
        Engine.Run(5);

        // Revived at 5 seconds, it must survive well past the ten-second window.
        enemy.health.alive = true;
        Engine.Run(10);

        Assert.True(manager && manager.Tracker);
    }

    /// <summary>
    /// Kills the enemy as a temporary AI whose cleanup is left to TDKAI_Manager alone.
    /// </summary>
    TDKAI_Manager KillTemporaryAI()
    {
        var manager = enemy.GetComponent<TDKAI_Manager>();
        manager.TemporaryAI = true;
        // Disabling the brain leaves the manager as the only component reacting to this death.
        enemy.enabled = false;
        enemy.health.Takedamage(100);
        return manager;
    }
}
