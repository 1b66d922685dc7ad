/*
 * Tests the battle-royale kill handling and end-of-match screens on the stub engine. Each test
 * calls Scenes.BattleRoyale, where Info_AI[0] is the player and the argument is the number of
 * rivals, and most tests then set kills, end the match and advance time with Engine.Frame or
 * Engine.Run. After that they check texts, sprites and active flags, reaching private fields
 * through Scenes.Field and scene objects by name through Scenes.Find. Parallel runs are turned off
 * for the assembly because Engine's object list and Time are static and shared by every test.
 */
using System.Collections.Generic;
using System.Linq;
using Belderix;
using Belderix.BattleRoyal;
using Belderix.Enum;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BattleRoyaleTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from its own call to
    /// Scenes.BattleRoyale: the player plus two rivals, three Info_AI entries.
    /// </summary>
    GameController game = Scenes.BattleRoyale(2);

    /// <summary>
    /// Sets the kills of the player (index 0) and both rivals, ends the match, and runs one frame
    /// before the caller reads the end screen.
    /// </summary>
    GameEnd EndWithKills(int player, int rival1, int rival2)
    {
        game.Info_AI[0].Kill = player;
        game.Info_AI[1].Kill = rival1;
        game.Info_AI[2].Kill = rival2;
        GameEnd end = Scenes.EndMatch();
        Engine.Frame();
        return end;
    }

    [Fact]
    public void SummaryRanksThePlayerByKillsAndRewardsThem()
    {
        CharacterDB.Info player = game.Info_AI[0];
        var summary = Scenes.Field<GameEnd.Summary>(EndWithKills(3, 5, 1), "summary");

        Assert.Same(player.flag, summary.Flag.sprite);
        Assert.Equal(player.name, summary.Name.text);
        // With kills 3, 5 and 1 the player is behind one rival, so the rank is #02 out of /03, and
        // the kill count is shown as 03.
        Assert.Equal(new[] { "#02", "#02", "/03", "03", "450", "250", "40", "BETTER LUCK NEXT TIME !" },
            new[] { summary.Rank.text, summary.Rank1.text, summary.MaxNo.text, summary.Kill.text, summary.Reward.text, summary.Bonus.text, summary.Xp.text, summary.Tag.text });
        // GlobalRank is only checked to fall in 1..499, not for an exact value.
        Assert.InRange(int.Parse(summary.GlobalRank.text), 1, 499);
        Assert.False(game.IsAlertEnemy);
    }

    [Fact]
    public void TheMostKillsWin()
    {
        // The player ties the second rival on 4 kills and still gets #01, so a tie at the top
        // counts as a win for the player.
        var summary = Scenes.Field<GameEnd.Summary>(EndWithKills(4, 2, 4), "summary");

        Assert.Equal("#01", summary.Rank.text);
        Assert.Equal("WINNER WINNER CHICKEN DINNER", summary.Tag.text);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ScoreBoardRowsAppearInKillOrderWithThePlayersHighlighted(bool pausedAtOnce)
    {
        List<CharacterDB.Info> fighters = game.Info_AI.ToList();
        // Rival 2, on 1 kill, is marked dead so that its row must show the killed status.
        fighters[2].IsDied = true;
        GameEnd end = EndWithKills(3, 5, 1);
        Transform records = Scenes.Find<CanvasRenderer>("Records").transform;
        // Right after the end only one row exists; the others must appear over the next frames,
        // which Engine.Run(.2f) covers.
        Assert.Equal(1, records.childCount);
        if (pausedAtOnce)
            end.Home.onClick.Invoke();
        Engine.Run(.2f);

        var rows = Enumerable.Range(0, records.childCount).Select(records.GetChild).ToList();
        // Rows follow kills 5, 3, 1: rival 1, then the player, then rival 2.
        Assert.Equal(new[] { fighters[1].name, fighters[0].name, fighters[2].name }, rows.Select(row => Text(row, 1)));
        Assert.Equal(new[] { "01", "05", "750", "ALIVE" }, new[] { Text(rows[0], 2), Text(rows[0], 3), Text(rows[0], 4), Text(rows[0], 5) });
        Assert.Equal("KIllED", Text(rows[2], 5));
        Assert.Same(fighters[2].flag, rows[2].GetChild(0).GetComponent<Image>().sprite);
        // Only the player's row has its highlight Image enabled.
        Assert.Equal(new[] { false, true, false }, rows.Select(row => row.GetComponent<Image>().enabled));
        var scoreBoard = Scenes.Field<GameEnd.ScoreBoard>(end, "scoreBoard");
        Assert.Equal(new[] { fighters[1].name, "350", fighters[0].name, "250" },
            new[] { scoreBoard.wName.text, scoreBoard.wScore.text, scoreBoard.pName.text, scoreBoard.pScore.text });
    }

    [Theory]
    [InlineData("Home", "MainMenu")]
    [InlineData("Replay", "Gameplay")]
    [InlineData("Continue", "MainMenu")]
    public void FirstPressShowsTheScoreBoardPausedAndTheSecondLoadsTheSceneRunning(string button, string scene)
    {
        GameEnd end = EndWithKills(3, 5, 1);
        // Picks the button by its GameObject name, which the InlineData value must match.
        Button pressed = new[] { end.Continue, end.Home, end.Replay }.First(b => b.name == button);

        pressed.onClick.Invoke();
        Assert.False(Scenes.Find<Transform>("Summary").gameObject.activeSelf);
        Assert.True(Scenes.Find<Transform>("ScoreBoard").gameObject.activeSelf);
        Assert.False(end.Continue.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);

        (button == "Continue" ? end.Home : pressed).onClick.Invoke();
        // LoadScene only hands each object to Engine.Destroy with a time, so this frame is what
        // lets Objects become empty.
        Engine.Frame();
        Assert.Equal(scene, Engine.LoadedScene);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Engine.Objects);
    }

    [Fact]
    public void TheCountdownMovesOnToTheScoreBoardAfterTenSeconds()
    {
        GameEnd end = EndWithKills(3, 5, 1);
        Text label = end.Continue.GetComponentInChildren<Text>();
        // 10 − 3.4 = 6.6 seconds are left, which the label shows as 7.
        Engine.Run(3.4f);
        Assert.Equal("7", label.text);

        // At 9.9 seconds the summary is still up; the next 0.2 seconds pass the 10-second mark, so
        // the label reads CONTINUE, the scoreboard shows and time is paused.
        Engine.Run(6.5f);
        Assert.True(Scenes.Find<Transform>("Summary").gameObject.activeSelf);
        Engine.Run(.2f);
        Assert.Equal("CONTINUE", label.text);
        Assert.True(Scenes.Find<Transform>("ScoreBoard").gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AKillRaisesTheKillersCountAndShowsTheFeedEntry()
    {
        CharacterDB.Info killer = game.Info_AI[1], killed = game.Info_AI[2];

        Scenes.Find<CharacterDB>("CharacterDB").ShowKill(killer, killed, InventoryType.Sniper);

        Assert.Equal(1, killer.Kill);
        Assert.True(killed.IsDied);
        var feed = Scenes.Find<pvpKilled>("KillFeed");
        Assert.Equal(new[] { killer.name, killed.name }, new[] { Scenes.Field<Text>(feed, "killer").text, Scenes.Field<Text>(feed, "killed").text });
        Assert.Same(killer.flag, Scenes.Field<Image>(feed, "killerFlag").sprite);
        Assert.Same(killed.flag, Scenes.Field<Image>(feed, "killedFlag").sprite);
        // A Sniper kill shows the sprite named SniperIcon.
        Assert.Equal("SniperIcon", Scenes.Field<Image>(feed, "weapon").sprite.name);
    }

    [Fact]
    public void RivalsGetNamesNotGivenBeforeAndFlagsFromTheList()
    {
        game = Scenes.BattleRoyale(30);

        // 31 entries, the player plus 30 rivals, with 31 distinct names means no name repeats, the
        // player's included.
        Assert.Equal(31, game.Info_AI.Select(info => info.name).Distinct().Count());
        Assert.All(game.Info_AI, info => Assert.StartsWith("Flag", info.flag.name));
        // HealthBar 30 belongs to the last rival, Info_AI[30].
        var bar = Scenes.Find<HealthBar>("HealthBar 30");
        Assert.Equal(game.Info_AI[30].name, Scenes.Field<Text>(bar, "nameText").text);
        Assert.Same(game.Info_AI[30].flag, Scenes.Field<Image>(bar, "flagIcon").sprite);
    }

    [Fact]
    public void APickUpSpawnsThereAndHoldsTheItemsGiven()
    {
        var characters = Scenes.Find<CharacterDB>("CharacterDB");
        var items = new List<InventoryType> { InventoryType.MedKit, InventoryType.Ammo };

        var pickUp = characters.GetPickUpItem(new Vector3(1, 0, 2), items);
        // The list is cleared right after the call, so the pick-up must hold its own copy of the
        // items.
        items.Clear();

        Assert.True(pickUp.transform.position == new Vector3(1, 0, 2));
        Assert.Equal(new[] { InventoryType.MedKit, InventoryType.Ammo }, pickUp.items);
        Assert.Equal(Belderix.Inventory.PickUpItem.ModelType.None, pickUp.modelType);
        // A second call makes a new pick-up rather than returning the one found by name, and the
        // items argument can be left out.
        Assert.NotSame(Scenes.Find<Belderix.Inventory.PickUpItem>("PickUpItem"), characters.GetPickUpItem(Vector3.zero));
    }

    /// <summary>
    /// Reads the Text on the row's child at that column: column 1 is the name and 2 to 5 are the
    /// rank, kills, a points value and the status, while child 0 holds the flag Image.
    /// </summary>
    static string Text(Transform row, int column)
    {
        return row.GetChild(column).GetComponent<Text>().text;
    }
}
