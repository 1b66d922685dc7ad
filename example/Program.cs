/*
 * Runs two scripted scenarios on the scene builder and prints what the game code does as frames
 * pass. Mission builds one enemy and advances time half a second per step. After the fourth step
 * it hits the enemy for 25 each step, either directly or through PhotonView.RPC, until the enemy
 * object is gone, then prints the kill count and the dropped pickup. BattleRoyale builds four
 * fighters, feeds three kills into CharacterDB.ShowKill, activates the GameEnd panel and steps
 * frames until every fighter has a scoreboard row, then presses Home twice.
 */
using System;
using System.Linq;
using Belderix;
using Belderix.BattleRoyal;
using Belderix.Enum;
using Belderix.Inventory;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds the scenes and runs their frames, printing what happens. With
/// "online" the mission's fight runs through the network path.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        bool online = args.Contains("online");
        Console.WriteLine(online ? "== Mission, online ==" : "== Mission ==");
        Mission(online);
        Console.WriteLine();
        Console.WriteLine("== Battle royale ==");
        BattleRoyale();
    }

    static void Mission(bool online)
    {
        TDKAI_Brain enemy = Scenes.Mission(online);
        Health player = Scenes.Find<Health>("Player");
        WeaponInfo gun = enemy.Gun.GetComponent<WeaponInfo>();
        // The loop test uses Unity's object truth check, so it ends only when the enemy's
        // GameObject has been destroyed, not when it dies; with 100 health and 25 per hit from
        // step 5, the hit at step 8 brings health to 0 and clears alive, if nothing else has hurt
        // it.
        for (int step = 1; enemy; step++)
        {
            if (step > 4 && enemy.health.alive)
            {
                // Online, the two arguments (a float and the player's viewID, an int) pick the
                // two-parameter Takedamage, since the RPC matches methods by count and type.
                if (online)
                    enemy.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered, 25f, player.GetComponent<PhotonView>().viewID);
                else
                    enemy.health.Takedamage(25);
                Console.WriteLine("  the player hits the enemy: enemy health " + enemy.health.health);
            }
            // Half a second is 25 frames of 0.02 s.
            Engine.Run(.5f);
            if (enemy)
                Console.WriteLine(string.Format("{0,4:0.0}s enemy at {1} facing {2}, {3}, ammo {4}; player health {5}", Time.time,
                    enemy.transform.position, enemy.Player.forward, enemy.health.alive ? "fire " + enemy.fireMode : "dead", gun.AmmoLeft, player.health));
        }
        Console.WriteLine(string.Format("{0,4:0.0}s the enemy is gone; kills counted: {1}", Time.time, GameController.Instance.missionHandler.enemiesKilled));
        PickUpItem pickUp = Scenes.Find<PickUpItem>("PickUpItem(Clone)");
        Console.WriteLine("pickup at " + pickUp.transform.position + ": " + string.Join(", ", pickUp.items));
    }

    static void BattleRoyale()
    {
        GameController game = Scenes.BattleRoyale(3);
        var characters = Scenes.Find<CharacterDB>("CharacterDB");
        for (int i = 0; i < game.Info_AI.Count; i++)
        {
            var bar = Scenes.Find<HealthBar>("HealthBar " + i);
            Console.WriteLine("health bar: " + Scenes.Field<Text>(bar, "nameText").text + " " + Scenes.Field<Image>(bar, "flagIcon").sprite.name);
        }
        var fighters = game.Info_AI;
        // Three kills: fighter 1 takes out 2 and later 0, the player; fighter 0 takes out 3.
        Kill(characters, fighters[1], fighters[2], InventoryType.Rifle);
        Kill(characters, fighters[0], fighters[3], InventoryType.Shotgun);
        Kill(characters, fighters[1], fighters[0], InventoryType.Sniper);

        GameEnd end = Scenes.EndMatch();
        // One frame lets the newly active GameEnd get its Start call before the summary fields are
        // read.
        Engine.Frame();
        var summary = Scenes.Field<GameEnd.Summary>(end, "summary");
        Console.WriteLine(string.Format("summary: {0} {1} {2}{3} \"{4}\" kills {5} reward {6} bonus {7} xp {8} global rank {9}; continue in {10}",
            summary.Flag.sprite.name, summary.Name.text, summary.Rank.text, summary.MaxNo.text, summary.Tag.text,
            summary.Kill.text, summary.Reward.text, summary.Bonus.text, summary.Xp.text, summary.GlobalRank.text, end.Continue.GetComponentInChildren<Text>().text));
        Transform records = Scenes.Find<CanvasRenderer>("Records").transform;
        // Steps one frame at a time until Records holds as many rows as there are fighters; shown
        // carries over between frames, so each row is printed once, when it first appears.
        for (int shown = 0; shown < fighters.Count; Engine.Frame())
        {
            for (; shown < records.childCount; shown++)
            {
                Transform row = records.GetChild(shown);
                // Column 0 of a row is the flag image and 1 to 5 are the Name, Rank, Kills, Reward
                // and Status texts, in the order Scenes builds the record prefab; the row's own
                // enabled Image marks the player's row.
                Console.WriteLine(string.Format("{0,4:0.00}s row {1}: {2} {3} rank {4} kills {5} reward {6} {7}{8}", Time.time, row.name,
                    row.GetChild(0).GetComponent<Image>().sprite.name, Text(row, 1), Text(row, 2), Text(row, 3), Text(row, 4), Text(row, 5),
                    row.GetComponent<Image>().enabled ? " (you)" : ""));
            }
        }
        Console.WriteLine("press Home");
        end.Home.onClick.Invoke();
        Console.WriteLine("scoreboard shown: " + Scenes.Find<Transform>("ScoreBoard").gameObject.activeSelf + ", time scale " + Time.timeScale);
        Console.WriteLine("press Home");
        end.Home.onClick.Invoke();
        // A frame after the second press lets anything that press scheduled run before the loaded
        // scene is read.
        Engine.Frame();
        Console.WriteLine("scene loaded: " + Engine.LoadedScene + ", time scale " + Time.timeScale);
    }

    static void Kill(CharacterDB characters, CharacterDB.Info killer, CharacterDB.Info killed, InventoryType weapon)
    {
        characters.ShowKill(killer, killed, weapon);
        // The kill feed's Text and Image fields are the elements Scenes.Widgets made for them, so
        // they are read back by field name.
        var feed = Scenes.Find<pvpKilled>("KillFeed");
        Console.WriteLine(string.Format("kill feed: {0} [{1}] --[{2}]--> {3} [{4}]",
            Scenes.Field<Text>(feed, "killer").text, Scenes.Field<Image>(feed, "killerFlag").sprite.name, Scenes.Field<Image>(feed, "weapon").sprite.name,
            Scenes.Field<Text>(feed, "killed").text, Scenes.Field<Image>(feed, "killedFlag").sprite.name));
    }

    static string Text(Transform row, int column)
    {
        return row.GetChild(column).GetComponent<Text>().text;
    }
}
