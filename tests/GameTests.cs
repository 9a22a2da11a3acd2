/*
 * Tests drive the game end to end through the Scene helper. Scene.Build rebuilds the game,
 * Scene.Play sends named inputs, and Scene.Wait advances time. The tests then check the state that
 * GameController and the tiles leave in GameData.Instance, the tile visuals, PlayerPrefs and the
 * score panel. Row 0 of the tile matrix holds the door of locks and walls, and rows 1 and below
 * hold keys. Because the game's singletons and matrix are static and shared, every test depends on
 * the constructor resetting them first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Type = GameTileController.Type;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on the scene as the start builds it.
/// </summary>
public class GameTests {
    /// <summary>
    /// xUnit makes a new instance for every test, so each test starts with LANG back in English and
    /// a rebuilt scene. This also undoes the language test's change to LANG.
    /// </summary>
    public GameTests() {
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Scene.Build();
    }

    /// <summary>
    /// Indexed [column, row]. It reads the live matrix, so writes through it change the game's own
    /// board.
    /// </summary>
    private static GameTileController[,] Tiles { get { return GameData.Instance.allTilesMatrix; } }

    /// <summary>
    /// The door is row 0, read from column 0 rightward.
    /// </summary>
    private static IEnumerable<GameTileController> Door { get { return Enumerable.Range(0, Constants.columns).Select(column => Tiles[column, 0]); } }

    /// <summary>
    /// Single throws unless exactly one door lock has this value, so the door's lock values must be
    /// distinct, as 2 and 4 are on level 1.
    /// </summary>
    private static GameTileController Lock(int value) {
        return Door.Single(tile => tile.type == Type.Lock && tile.value == value);
    }

    /// <summary>
    /// Leaves the door and no keys, for a test to place its own.
    /// </summary>
    private static void ClearKeys() {
        // The loop starts at row 1, so the door in row 0 is kept. Only the matrix entries are
        // nulled here.
        for (int column = 0; column < Constants.columns; column++) {
            for (int row = 1; row < Constants.rows; row++) {
                Tiles[column, row] = null;
            }
        }
    }

    /// <summary>
    /// Values are given by column from 0, and 0 leaves a cell empty. For example, PlaceKeys(4, 0,
    /// 0, 0, 4) places a single 4 key at column 3, row 4.
    /// </summary>
    private static void PlaceKeys(int row, params int[] values) {
        for (int column = 0; column < values.Length; column++) {
            if (values[column] != 0) {
                GameController.Instance.PlaceTile(column, row, Type.Movable, values[column]);
            }
        }
    }

    [Fact]
    public void NewGameHasTheFirstDoorAndTwoKeys() {
        Assert.Equal(new[] { 2, 4 }, Door.Where(tile => tile.type == Type.Lock).Select(tile => tile.value).OrderBy(value => value));
        Assert.Equal(new[] { "1", "1" }, Door.Where(tile => tile.type == Type.Wall).Select(tile => tile.textWallLevelIndicator.text));
        var keys = Tiles.Cast<GameTileController>().Where(tile => tile != null && tile.type == Type.Movable).ToList();
        Assert.Equal(2, keys.Count);
        // Every starting key is a 2 below the door, and its label matches its value.
        Assert.All(keys, key => Assert.True(key.value == 2 && key.row >= 1 && key.textNumber.text == "2"));
        Assert.Equal(1, GameData.Instance.currentLevel);
        Assert.Equal(0, GameData.Instance.score);
    }

    [Fact]
    public void TilesShowTheirTypeAndLockModeRecolours() {
        var key = GameController.Instance.PlaceTile(0, 1, Type.Movable, 8);
        Assert.True(key.iconKey.gameObject.activeSelf && !key.iconLock.gameObject.activeSelf && !key.tileBackground.gameObject.activeSelf);
        // The colour expected for a key of value 8 is entry 3 of Colors.tileColorValuesForLevel.
        Assert.Equal(("8", (Color) Colors.tileColorValuesForLevel(3)), (key.textNumber.text, key.tileBase.color));

        var wall = GameController.Instance.PlaceTile(1, 1, Type.Wall, 0);
        Assert.True(wall.LevelIndicatorCircle.gameObject.activeSelf && !wall.textNumber.gameObject.activeSelf);
        // On level 1 the wall's level circle is half transparent.
        Assert.Equal(("1", 0.5f), (wall.textWallLevelIndicator.text, wall.LevelIndicatorCircle.color.a));

        var lockTile = GameController.Instance.PlaceTile(2, 1, Type.Lock, 16);
        Assert.True(lockTile.iconLock.gameObject.activeSelf && !lockTile.iconKey.gameObject.activeSelf);
        Assert.Equal(("16", Colors.colorLockBackgroundForLevel(1)), (lockTile.textNumber.text, lockTile.tileBase.color));
        // Setting lockMode recolours the lock at once, and clearing it restores the plain lock
        // colour.
        lockTile.lockMode = true;
        Assert.Equal(Colors.colorLockReadyBackgroundForLevel(1), lockTile.tileBase.color);
        lockTile.lockMode = false;
        Assert.Equal(Colors.colorLockBackgroundForLevel(1), lockTile.tileBase.color);
    }

    [Fact]
    public void ArrowKeysAndSwipesSendMovesAndShortDragsNone() {
        var moves = new List<string>();
        foreach (var name in new[] { "MoveLeft", "MoveRight", "MoveUp", "MoveDown" }) {
            EventManager.StartListening(name, () => moves.Add(name));
        }
        // Arrow keys and swipes raise the same Move events. The 20-unit downward drag raises none,
        // so only three moves are recorded.
        Scene.Play("right");
        Scene.Play("swipe up");
        Scene.Play("swipe left");
        Scene.Swipe(new Vector2(0f, -20f));
        Assert.Equal(new[] { "MoveRight", "MoveUp", "MoveLeft" }, moves);
    }

    [Fact]
    public void MotionVisitsTheEdgeMovedTowardFirst() {
        // The arguments are 4 columns and 5 rows. Right visits columns 3, 2, 1, 0 and stops at -1.
        // Down visits rows 4 to 0. Up visits rows 0 to 4 and stops at 5.
        var right = Motion.getTraversalFor(Motion.Direction.Right, 4, 5);
        Assert.Equal((3, -1, -1), (right.initialColumn, right.targetColumn, right.changeColumn));
        var down = Motion.getTraversalFor(Motion.Direction.Down, 4, 5);
        Assert.Equal((4, -1, -1), (down.initialRow, down.targetRow, down.changeRow));
        var up = Motion.getTraversalFor(Motion.Direction.Up, 4, 5);
        Assert.Equal((0, 5, 1), (up.initialRow, up.targetRow, up.changeRow));
        // Up is (0, -1) because row 0 is the top, where the door sits.
        Assert.Equal(new Vector2(0, -1), Motion.getDirectionVector(Motion.Direction.Up));
        Assert.Equal(new Vector2(1, 0), Motion.getDirectionVector(Motion.Direction.Right));
    }

    [Fact]
    public void PanelTakesClicksOnlyOnceFadedInAndHidesWhenFadedOut() {
        var panel = PanelHandlerScore.Instance;
        var group = panel.panelBase.GetComponent<CanvasGroup>();
        // After 0.25 s the panel is mid-fade and ignores clicks. By 0.75 s it is opaque and
        // interactable.
        panel.FadeInPanels();
        Scene.Wait(0.25f);
        Assert.True(panel.panelBase.activeSelf && !group.interactable && group.alpha > 0f && group.alpha < 1f);
        Scene.Wait(0.5f);
        Assert.True(group.interactable && group.alpha == 1f);
        // Fading out blocks clicks immediately, and the panel is deactivated only after the fade
        // ends.
        panel.FadeOutPanels();
        Assert.False(group.interactable);
        Scene.Wait(1f);
        Assert.False(panel.panelBase.activeSelf);
    }

    [Fact]
    public void TextsFollowTheSystemLanguage() {
        Assert.Equal(("NEW GAME", "Best Score"), (Localization.NEW_GAME, Localization.BEST_SCORE));
        Environment.SetEnvironmentVariable("LANG", "tr_TR.UTF-8");
        // The rebuild is needed for the localized texts to pick up the new LANG value.
        Scene.Build();
        Assert.Equal(("YENI OYUN", "En İyi"), (Localization.NEW_GAME, Localization.BEST_SCORE));
    }

    [Fact]
    public void FinishedTilesGoBackToThePoolAndAreReused() {
        var key = GameController.Instance.PlaceTile(0, 2, Type.Movable, 2);
        // A MergeDestroy animation keeps the tile visible at 0.25 s and deactivates it by 0.75 s.
        // The next PlaceTile then hands back that same object with its scale restored.
        key.animType = GameTileController.AnimType.MergeDestroy;
        key.MoveTile();
        Scene.Wait(0.25f);
        Assert.True(key.gameObject.activeSelf);
        Scene.Wait(0.5f);
        Assert.False(key.gameObject.activeSelf);
        Assert.Same(key, GameController.Instance.PlaceTile(1, 2, Type.Movable, 4));
        Assert.True(key.gameObject.activeSelf && key.transform.localScale.x == Constants.tileScale.x);

        // Destroyed walls go to the same pool and can come back as keys.
        var wall = Door.First(tile => tile.type == Type.Wall);
        wall.DestroyWallTile();
        Scene.Wait(0.5f);
        Assert.False(wall.gameObject.activeSelf);
        Assert.Same(wall, GameController.Instance.PlaceTile(1, 3, Type.Movable, 2));
    }

    [Fact]
    public void MoveSlidesAndMergesEachKeyOnce() {
        ClearKeys();
        // Row 4 holds 2, 2, 2, 2. Moving left merges it into 4, 4 rather than 8, because each tile
        // merges at most once per move.
        PlaceKeys(4, 2, 2, 2, 2);
        var sliding = GameController.Instance.PlaceTile(3, 2, Type.Movable, 8);
        var merged = Tiles[1, 4];
        Scene.Play("left");
        Assert.Equal((4, 4), (Tiles[0, 4].value, Tiles[1, 4].value));
        Assert.Equal(("4", "4"), (Tiles[0, 4].textNumber.text, Tiles[1, 4].textNumber.text));
        Assert.Same(sliding, Tiles[0, 2]);
        // The score of 8 equals the two merged values, 4 + 4.
        Assert.Equal(8, GameData.Instance.score);
        Assert.False(merged.gameObject.activeSelf);
        // Three placed tiles survive the merges (two 4s and the 8), so the expected count of four
        // includes one more key on the board after the move.
        Assert.Equal(4, Tiles.Cast<GameTileController>().Count(tile => tile != null && tile.type == Type.Movable));
    }

    [Fact]
    public void KeyOpensTheLockOfItsValueAndStopsAtTheOther() {
        ClearKeys();
        // The 2 key under lock 2 slides into it and is used up. The 2 key under lock 4 stops in
        // row 1 just below that lock.
        var opening = GameController.Instance.PlaceTile(Lock(2).column, 3, Type.Movable, 2);
        var stopped = GameController.Instance.PlaceTile(Lock(4).column, 4, Type.Movable, 2);
        Scene.Play("up");
        Assert.True(Lock(2).lockOpened);
        Assert.False(Lock(4).lockOpened);
        Assert.False(opening.gameObject.activeSelf);
        Assert.Same(stopped, Tiles[Lock(4).column, 1]);
        // Opening one lock keeps the level at 1 and adds the lock's value, 2, to the score.
        Assert.Equal((1, 2), (GameData.Instance.currentLevel, GameData.Instance.score));
    }

    [Fact]
    public void OpeningBothLocksTakesTheGameToTheNextDoor() {
        ClearKeys();
        var oldDoor = Door.ToList();
        GameController.Instance.PlaceTile(Lock(2).column, 2, Type.Movable, 2);
        GameController.Instance.PlaceTile(Lock(4).column, 4, Type.Movable, 4);
        Scene.Play("up");
        // Opening both locks gives a score of 2 + 4 = 6 and moves the game to level 2. The old
        // door tiles are deactivated, and the new door has locks 4 and 8 with walls showing 2.
        Assert.Equal((2, 6), (GameData.Instance.currentLevel, GameData.Instance.score));
        Assert.All(oldDoor, tile => Assert.False(tile.gameObject.activeSelf));
        Assert.Equal(new[] { 4, 8 }, Door.Where(tile => tile.type == Type.Lock).Select(tile => tile.value).OrderBy(value => value));
        Assert.Equal(new[] { "2", "2" }, Door.Where(tile => tile.type == Type.Wall).Select(tile => tile.textWallLevelIndicator.text));
    }

    [Fact]
    public void LocksAreReadyWhileAKeyOfTheirValueIsOnTheBoard() {
        // A fresh game has two 2 keys, so only lock 2 starts out ready.
        Assert.True(Lock(2).lockMode);
        Assert.False(Lock(4).lockMode);
        ClearKeys();
        PlaceKeys(4, 0, 0, 0, 4);
        // The move is what brings lock 4 into ready mode once a 4 key is on the board.
        Scene.Play("left");
        Assert.True(Lock(4).lockMode);
    }

    [Fact]
    public void NoMoveLeftEndsTheGameAndKeepsTheBestScore() {
        PlayerPrefs.SetInt("BestScore", 100);
        ClearKeys();
        // Rows 1 to 3 alternate 8 and 16, leaving no equal neighbours. Moving right merges only
        // the two 4s in row 4, which scores 8.
        PlaceKeys(1, 8, 16, 8, 16);
        PlaceKeys(2, 16, 8, 16, 8);
        PlaceKeys(3, 8, 16, 8, 16);
        PlaceKeys(4, 4, 4, 16, 8);
        var panel = PanelHandlerScore.Instance;
        // A second PanelHandlerScore is created, but the assertion below expects Instance to
        // remain the first one.
        new GameObject("PanelScore").AddComponent<PanelHandlerScore>();
        Scene.Play("right");
        // The last score is stored as 8, and the best score stays 100 because 8 is lower.
        Assert.Equal((8, 100), (PlayerPrefs.GetInt("LastScore", 0), PlayerPrefs.GetInt("BestScore", 0)));
        Assert.Same(panel, PanelHandlerScore.Instance);
        Assert.True(panel.panelBase.activeSelf);
        Assert.Equal(("NEW GAME", "Best Score: 100", "Score: 8"), (panel.textNewGame.text, panel.textBestScore.text, panel.textLastScore.text));
    }

    [Fact]
    public void NewGameOnThePanelStartsAgainAndShowsTheInterstitial() {
        PanelHandlerScore.Instance.ShowPanel();
        // The wait lets the fade-in finish, since the panel ignores clicks until then.
        Scene.Wait(1f);
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // Console output is captured to find the interstitial message. The finally block restores
        // the console even if Play throws.
        try {
            Scene.Play("new");
        } finally {
            Console.SetOut(console);
        }
        Assert.Contains("interstitial shown", output.ToString());
        Assert.False(PanelHandlerScore.Instance.panelBase.activeSelf);
        // A new game resets to level 1 with a score of 0 and two starting keys.
        Assert.Equal((1, 0), (GameData.Instance.currentLevel, GameData.Instance.score));
        Assert.Equal(2, Tiles.Cast<GameTileController>().Count(tile => tile != null && tile.type == Type.Movable));
    }
}
