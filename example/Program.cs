// The start: a console host that does Unity's part and no more. It builds the scene in code as the
// editor holds it, runs frames of 1/60 s, takes one input a line from standard input and prints
// the board after each. The tests build their scene with the same code.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
    public const float frameTime = 1f / 60f;

    private static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode> {
        { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }
    };

    /// <summary>
    /// Screen pixels, y upward, as Unity's touches have them.
    /// </summary>
    private static readonly Dictionary<string, Vector2> swipes = new Dictionary<string, Vector2> {
        { "swipe left", new Vector2(-100f, 0f) }, { "swipe right", new Vector2(100f, 0f) },
        { "swipe up", new Vector2(0f, 100f) }, { "swipe down", new Vector2(0f, -100f) }
    };

    public static void Build() {
        Frame.NewScene();
        var tilePrefab = new GameObject("Tile");
        var tile = tilePrefab.AddComponent<GameTileController>();
        tile.tileBase = Part<SpriteRenderer>(tilePrefab, "tileBase");
        tile.iconLock = Part<SpriteRenderer>(tilePrefab, "iconLock");
        tile.iconKey = Part<SpriteRenderer>(tilePrefab, "iconKey");
        tile.textNumber = Part<TextMesh>(tilePrefab, "textNumber");
        tile.tileBackground = Part<SpriteRenderer>(tilePrefab, "tileBackground");
        tile.LevelIndicatorCircle = Part<SpriteRenderer>(tilePrefab, "LevelIndicatorCircle");
        tile.textWallLevelIndicator = Part<TextMesh>(tilePrefab, "textWallLevelIndicator");
        var backgroundTilePrefab = new GameObject("BackgroundTile");
        backgroundTilePrefab.AddComponent<SpriteRenderer>();

        var game = new GameObject("Game");
        game.AddComponent<EventManager>();
        var gameController = game.AddComponent<GameController>();
        gameController.tilePrefab = tilePrefab;
        gameController.backgroundTilePrefab = backgroundTilePrefab;
        var audio = game.AddComponent<AudioController>();
        audio.audioSource = game.AddComponent<AudioSource>();
        audio.clipTileMerge = new AudioClip { name = "tile merge" };
        audio.clipButtonClick = new AudioClip { name = "button click" };
        game.AddComponent<AdsController>();

        var panel = new GameObject("PanelScore").AddComponent<PanelHandlerScore>();
        panel.panelBase = Part<CanvasGroup>(panel.gameObject, "panelBase").gameObject;
        panel.textNewGame = Part<Text>(panel.panelBase, "textNewGame");
        panel.textBestScore = Part<Text>(panel.panelBase, "textBestScore");
        panel.textLastScore = Part<Text>(panel.panelBase, "textLastScore");
        panel.HidePanel();
        Wait(1f);
    }

    private static T Part<T>(GameObject parent, string name) where T : Component {
        var part = new GameObject(name);
        part.transform.parent = parent.transform;
        return part.AddComponent<T>();
    }

    public static void Wait(float seconds) {
        for (float time = 0f; time < seconds; time += frameTime) {
            Frame.Run(frameTime);
        }
    }

    /// <summary>
    /// One line of input, then one second of frames: an arrow key pressed for one frame, a swipe,
    /// or a click on the score panel's New Game button while it is shown and takes clicks.
    /// </summary>
    public static void Play(string line) {
        line = line.Trim().ToLowerInvariant();
        var panel = PanelHandlerScore.Instance;
        if (keys.ContainsKey(line)) {
            Input.keyDown = keys[line];
        } else if (swipes.ContainsKey(line)) {
            Swipe(swipes[line]);
        } else if (line == "new" && panel.panelBase.activeSelf && panel.panelBase.GetComponent<CanvasGroup>().interactable) {
            panel.ButtonClickNewGame();
        }
        Wait(1f);
    }

    /// <summary>
    /// One finger put down, moved by drag on the next frame, and lifted on the one after.
    /// </summary>
    public static void Swipe(Vector2 drag) {
        foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended }) {
            Input.touches = new[] { new Touch { phase = phase, position = phase == TouchPhase.Began ? Vector2.zero : drag } };
            Frame.Run(frameTime);
        }
    }

    /// <summary>
    /// The level, the score and the board as its tiles show it, then the score panel's texts while
    /// it is shown.
    /// </summary>
    public static string Describe() {
        var data = GameData.Instance;
        var text = new StringBuilder("Level " + data.currentLevel + "  Score " + data.score + "\n");
        for (int row = 0; row < Constants.rows; row++) {
            for (int column = 0; column < Constants.columns; column++) {
                text.Append(Cell(data.allTilesMatrix[column, row]).PadLeft(6));
            }
            text.Append('\n');
        }
        var panel = PanelHandlerScore.Instance;
        if (panel.panelBase.activeSelf) {
            text.Append(panel.textLastScore.text + "\n" + panel.textBestScore.text + "\n[" + panel.textNewGame.text + "]\n");
        }
        return text.ToString();
    }

    /// <summary>
    /// "." empty, a key's number, "L4" a lock of 4 ("L4*" ready for a key, "L4+" open), "#1" a
    /// wall showing level 1.
    /// </summary>
    private static string Cell(GameTileController tile) {
        if (tile == null) {
            return ".";
        }
        if (tile.iconKey.gameObject.activeSelf) {
            return tile.textNumber.text;
        }
        if (tile.iconLock.gameObject.activeSelf) {
            return "L" + tile.textNumber.text + (tile.lockOpened ? "+" : tile.lockMode ? "*" : "");
        }
        return "#" + tile.textWallLevelIndicator.text;
    }
}

public static class Program {
    public static void Main() {
        Scene.Build();
        Console.Write(Scene.Describe());
        string line;
        while ((line = Console.ReadLine()) != null) {
            Console.WriteLine("> " + line);
            Scene.Play(line);
            Console.Write(Scene.Describe());
        }
    }
}
