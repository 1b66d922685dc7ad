/*
 * Builds each scene from code into a fresh Engine scene, adding components and writing serialized
 * fields, private ones included, by reflection, so scripts find what the Inspector would give
 * them. Every scene starts from NewScene, which adds the GameController and a CharacterDB with
 * three flag sprites and a PickUpItem prefab. Mission and BattleRoyale then add their own objects
 * and return the piece Program drives. Widgets fills a holder's Text and Image fields with child
 * UI elements, and Find and Field read results back by object name and field name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Belderix;
using Belderix.BattleRoyal;
using Belderix.Enum;
using Belderix.Inventory;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes from code as Unity would load them: the objects, their components and
/// the serialized fields that the scripts name. Art is a named placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The brain's hit mask covers only this layer: 1 &lt;&lt; 8 = 256.
    /// </summary>
    public const int HitBoxLayer = 8;
    /// <summary>
    /// NonPublic reaches [SerializeField] private fields; Instance leaves static ones out.
    /// </summary>
    const BindingFlags AnyField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// A mission: the player, an enemy soldier that starts for its first waypoint, the game's
    /// controller and the character database. Online, the enemy and the player are networked.
    /// </summary>
    public static TDKAI_Brain Mission(bool online)
    {
        GameController game = NewScene();
        game.missionHandler = game.gameObject.AddComponent<MissionHandler>();
        // Enemies fire only while this is set, so the mission enemy may shoot from the start.
        game.IsAlertEnemy = true;

        // The player stands 15 units along z from the enemy, which starts at the origin.
        var player = Add<Health>("Player", null, 0, 0, 15);
        // The hitbox sits 1.2 units up on the player, on the masked layer, and passes hits to the
        // player's Health with a multiplier of 5.
        var hitBox = Add<Hitmark>("PlayerHitBox", player.transform, 0, 1.2f, 0);
        hitBox.gameObject.layer = HitBoxLayer;
        hitBox.gameObject.AddComponent<CapsuleCollider>();
        hitBox.HealthScript = player;
        hitBox.DamageMultiplier = 5;
        game.mainPlayer = player.gameObject;

        Transform wayPoints = Make("WayPoints", null).transform;
        Make("WayPoint 0", wayPoints, -6, 0, 4);
        Make("WayPoint 1", wayPoints, 6, 0, 4);
        Make("WayPoint 2", wayPoints, 0, 0, -4);

        // The enemy root holds its Health, so on death Health finds the Model's Animator among its
        // children.
        var health = Add<Health>("Enemy");
        GameObject enemy = health.gameObject;
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<CapsuleCollider>();
        var features = enemy.AddComponent<AIFeatures>();
        Set(features, "offScreenIndicator", Placeholder("OffScreenIndicator"));
        Set(features, "characterDB", Find<CharacterDB>("CharacterDB"));
        // The items the enemy drops through CharacterDB.GetPickUpItem.
        features.pickUpItems = new List<InventoryType> { InventoryType.Rifle, InventoryType.Ammo };
        enemy.AddComponent<TDKAI_Manager>().Tracker = Make("Tracker", null);

        var anim = Add<Animator>("Model", enemy.transform);
        Transform hand = Make("Hand", anim.transform, 0, 1.2f, .4f).transform;
        var gun = Add<WeaponInfo>("Rifle", hand);
        // The muzzle is 0.3 units ahead of the gun, which the hand holds 1.2 up and 0.4 ahead of
        // the model.
        gun.bulletspawn = Make("BulletSpawn", gun.transform, 0, 0, .3f).transform;
        gun.Damage = 10;
        gun.fireRate = .5f;
        gun.gunShot = new AudioClip { name = "RifleShot" };

        var brain = enemy.AddComponent<TDKAI_Brain>();
        brain.health = health;
        brain.Player = anim.transform;
        brain.Gun = gun.transform;
        brain.HandPosition = hand;
        brain.GunIsRifle = true;
        brain.audioSource = enemy.AddComponent<AudioSource>();
        brain.wanderRadius = 10;
        brain.wanderTimer = 3;
        brain.waypointParent = wayPoints;
        // As SetWayPoint leaves it after the first waypoint.
        brain.waypoint = wayPoints.GetChild(0);
        Set(brain, "wayPointIndex", 1);
        brain.Target = player.transform;
        brain.hasTarget = true;
        Set(brain, "hitMask", (LayerMask)(1 << HitBoxLayer));
        foreach (string effect in new[] { "MuzzleFlash", "hitEffect", "missEffect", "BrickEffect", "MetalEffect", "woodEffect", "waterEffect", "glassEffect", "dirtEffect" })
            Set(brain, effect, Placeholder(effect));
        anim.gameObject.AddComponent<ShootAnimation>().brain = brain;

        if (online)
        {
            // Program passes the player's viewID, 2, as the shooter in the online Takedamage RPC.
            enemy.AddComponent<PhotonView>().viewID = 1;
            player.gameObject.AddComponent<PhotonView>().viewID = 2;
        }
        return brain;
    }

    /// <summary>
    /// A battle royale with the player (first in Info_AI) and its rivals, each named by
    /// CharacterDB.getRandomInfo and shown on a health bar, the kill feed, and the GameEnd panel,
    /// which is not loaded yet.
    /// </summary>
    public static GameController BattleRoyale(int rivals)
    {
        GameController game = NewScene();
        var characters = Find<CharacterDB>("CharacterDB");
        var generic = Add<Generic>("Generic");
        // One detail per InventoryType with a sprite named after the type, such as RifleIcon, so
        // each weapon in the kill feed has an icon.
        foreach (InventoryType type in System.Enum.GetValues<InventoryType>())
            generic.ivDetail.details.Add(new Generic.Detail { type = type, ivSprite = new Sprite { name = type + "Icon" } });
        Add<BattleRoyalManager>("BattleRoyalManager");
        Add<AdsManager>("AdsManager");

        game.gameplayUI = game.gameObject.AddComponent<GameplayUI>();
        Set(game.gameplayUI, "pvpKilled", Widgets(Add<pvpKilled>("KillFeed")));

        // i runs from 0 to rivals inclusive, so three rivals give four fighters, and the first is
        // the player.
        for (int i = 0; i <= rivals; i++)
        {
            CharacterDB.Info info = characters.getRandomInfo;
            game.Info_AI.Add(info);
            Widgets(Add<HealthBar>("HealthBar " + i)).SetDetail(info);
        }
        generic.gameData.playerInfo = game.Info_AI[0];

        // GameEnd starts inactive, so its Start waits until EndMatch activates it.
        var end = Add<GameEnd>("GameEnd");
        end.gameObject.SetActive(false);
        GameObject summary = Make("Summary", end.transform);
        Set(end, "summaryObject", summary);
        // Summary and ScoreBoard are plain objects; their Text and Image fields get elements under
        // the given GameObject.
        Set(end, "summary", Widgets(new GameEnd.Summary(), summary.transform));
        GameObject scoreBoardObject = Make("ScoreBoard", end.transform);
        var scoreBoard = Widgets(new GameEnd.ScoreBoard(), scoreBoardObject.transform);
        Set(scoreBoard, "recordGroup", Add<CanvasRenderer>("Records", scoreBoardObject.transform));
        // The record prefab is inactive with its root Image off; its children in order are Flag,
        // then Name, Rank, Kills, Reward and Status, which Program reads by index.
        GameObject record = Make("Record", null);
        record.SetActive(false);
        record.AddComponent<Image>().enabled = false;
        Add<Image>("Flag", record.transform);
        foreach (string column in new[] { "Name", "Rank", "Kills", "Reward", "Status" })
            Add<Text>(column, record.transform);
        Set(scoreBoard, "recordPrefab", record);
        Set(end, "scoreBoardObject", scoreBoardObject);
        Set(end, "scoreBoard", scoreBoard);
        end.Continue = Add<Button>("Continue", end.transform);
        Add<Text>("Label", end.Continue.transform);
        end.Home = Add<Button>("Home", end.transform);
        end.Replay = Add<Button>("Replay", end.transform);
        return game;
    }

    /// <summary>
    /// Loads the GameEnd panel; it starts on the next frame.
    /// </summary>
    public static GameEnd EndMatch()
    {
        var end = Find<GameEnd>("GameEnd");
        end.gameObject.SetActive(true);
        return end;
    }

    public static T Find<T>(string name) where T : Component
    {
        // Takes the first object of that name that carries a T; First throws when none does.
        return Engine.Objects.Where(o => o.name == name).Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    /// <summary>
    /// Reads a serialized field, private ones too, as the Inspector shows it.
    /// </summary>
    public static T Field<T>(object holder, string name)
    {
        // GetField gives null for an unknown name, so a wrong name throws here, and a wrong T
        // throws on the cast.
        return (T)holder.GetType().GetField(name, AnyField).GetValue(holder);
    }

    static void Set(object holder, string name, object value)
    {
        holder.GetType().GetField(name, AnyField).SetValue(holder, value);
    }

    static GameController NewScene()
    {
        Engine.NewScene();
        var game = Add<GameController>("GameController");
        var characters = Add<CharacterDB>("CharacterDB");
        Set(characters, "flags", new List<Sprite> { new Sprite { name = "FlagRed" }, new Sprite { name = "FlagGreen" }, new Sprite { name = "FlagBlue" } });
        Set(characters, "pickUpItemPrefab", Add<PickUpItem>("PickUpItem"));
        return game;
    }

    /// <summary>
    /// Gives each Text and Image field of the holder a UI element of its own under parent.
    /// </summary>
    static T Widgets<T>(T holder, Transform parent)
    {
        foreach (FieldInfo field in holder.GetType().GetFields(AnyField))
        {
            // Types are compared exactly, so fields of types derived from Text or Image are left
            // alone; each element is named after its field.
            if (field.FieldType == typeof(Text))
                field.SetValue(holder, Add<Text>(field.Name, parent));
            else if (field.FieldType == typeof(Image))
                field.SetValue(holder, Add<Image>(field.Name, parent));
        }
        return holder;
    }

    static T Widgets<T>(T holder) where T : Component
    {
        return Widgets(holder, holder.transform);
    }

    static GameObject Placeholder(string name)
    {
        // Inactive, so the engine sends it no Start or Update.
        GameObject placeholder = Make(name, null);
        placeholder.SetActive(false);
        return placeholder;
    }

    static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        return Make(name, parent, x, y, z).AddComponent<T>();
    }

    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        // The parent is set before localPosition so the coordinates are relative to it; a null
        // parent leaves the object at the root.
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }
}
