using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the game and plays it: builds the board, places each level's door and the keys, and
/// answers each move by sliding the keys, merging them and opening locks.
/// </summary>
public class GameController : MonoBehaviour {
    public static string            currentLanguage;
    public GameObject               tilePrefab;
    public GameObject               backgroundTilePrefab;

    public static                   GameController Instance { get; private set; }

    private void Awake() {
        Instance = this;
        GameData.Instance = new GameData();
        // Any system language other than Turkish falls back to "en".
        currentLanguage = Application.systemLanguage == SystemLanguage.Turkish ? "tr" : "en";
    }

    private void Start() {
        EventManager.StartListening("MoveLeft", () => Move(Motion.Direction.Left));
        EventManager.StartListening("MoveRight", () => Move(Motion.Direction.Right));
        EventManager.StartListening("MoveUp", () => Move(Motion.Direction.Up));
        EventManager.StartListening("MoveDown", () => Move(Motion.Direction.Down));

        // Column 0 is on the left and row 0 at the top, as Motion's directions have it.
        for (int column = 0; column < Constants.columns; column++) {
            for (int row = 0; row < Constants.rows; row++) {
                var backgroundTile = Instantiate(backgroundTilePrefab);
                // Centres the board on the origin, with row 0 highest: with 4 columns, x runs from
                // -1.5 to 1.5.
                backgroundTile.transform.position = new Vector3(column - (Constants.columns - 1) / 2f,
                    (Constants.rows - 1) / 2f - row, 0f);
                GameData.Instance.allBackgroundTilesMatrix[column, row] = backgroundTile;
            }
        }
        StartNewGame();
    }

    private void Update() {
        PlayerControls.checkForSwipe();
        PlayerControls.checkForKeypress();
    }

    public void StartNewGame() {
        var tiles = GameData.Instance.allTilesMatrix;
        // Tiles go back to the pool before the matrix is cleared; once cleared, nothing would
        // reach them again.
        foreach (var tile in tiles) {
            if (tile != null) {
                GameUtils.PushToStack(tile.gameObject);
            }
        }
        System.Array.Clear(tiles);
        GameData.Instance.score = 0;
        GameData.Instance.currentLevel = 1;
        // The door must come first, so row 0 is full and PlaceKey can only pick cells below it.
        PlaceDoor();
        PlaceKey();
        PlaceKey();
        UpdateLockModes();
    }

    /// <summary>
    /// Puts a tile of the current level on a cell, taking it from the pool where one is kept.
    /// </summary>
    public GameTileController PlaceTile(int column, int row, GameTileController.Type type, int value) {
        var tileObject = GameUtils.PopFromStack();
        if (tileObject == null) {
            tileObject = Instantiate(tilePrefab);
        }
        tileObject.transform.position = GameData.Instance.allBackgroundTilesMatrix[column, row].transform.position;
        tileObject.transform.localScale = Constants.tileScale;
        var tile = tileObject.GetComponent<GameTileController>();
        tile.Initialize(column, row, type, value);
        // A pooled tile may still carry an opened lock from an earlier door.
        tile.lockOpened = false;
        tile.SetTileAppearance(GameData.Instance.currentLevel);
        GameData.Instance.allTilesMatrix[column, row] = tile;
        return tile;
    }

    /// <summary>
    /// The door of level L fills row 0: locks of 2^L and 2^(L+1) in two random columns, walls in
    /// the others.
    /// </summary>
    private void PlaceDoor() {
        var level = GameData.Instance.currentLevel;
        var firstLock = Random.Range(0, Constants.columns);
        // An offset of 1 to columns-1 never lands on firstLock, so the two locks are always in
        // different columns. This needs at least 2 columns.
        var secondLock = (firstLock + Random.Range(1, Constants.columns)) % Constants.columns;
        for (int column = 0; column < Constants.columns; column++) {
            if (column == firstLock) {
                // 1 << level is 2^L and 2 << level is 2^(L+1): at level 1 the locks are 2 and 4.
                PlaceTile(column, 0, GameTileController.Type.Lock, 1 << level);
            } else if (column == secondLock) {
                PlaceTile(column, 0, GameTileController.Type.Lock, 2 << level);
            } else {
                PlaceTile(column, 0, GameTileController.Type.Wall, 0);
            }
        }
    }

    private void PlaceKey() {
        var emptyCells = new List<int>();
        for (int column = 0; column < Constants.columns; column++) {
            for (int row = 0; row < Constants.rows; row++) {
                if (GameData.Instance.allTilesMatrix[column, row] == null) {
                    // A cell is coded as column * rows + row and decoded by / and %. With 5 rows,
                    // cell 13 is column 2, row 3.
                    emptyCells.Add(column * Constants.rows + row);
                }
            }
        }
        // There must be at least one empty cell. A new game has only the door, and a move that
        // changed the board has emptied the key's old cell.
        var cell = emptyCells[Random.Range(0, emptyCells.Count)];
        PlaceTile(cell / Constants.rows, cell % Constants.rows, GameTileController.Type.Movable, 2);
    }

    /// <summary>
    /// Keys nearest the edge moved toward go first. A key slides over empty cells, then merges with
    /// a key of its value, opens a closed lock of its value, or stops.
    /// </summary>
    private void Move(Motion.Direction direction) {
        var data = GameData.Instance;
        var tiles = data.allTilesMatrix;
        foreach (var tile in tiles) {
            if (tile != null) {
                tile.ResetProps();
            }
        }
        var traversal = Motion.getTraversalFor(direction, Constants.columns, Constants.rows);
        var vector = Motion.getDirectionVector(direction);
        int stepColumn = (int) vector.x, stepRow = (int) vector.y;
        var movedTiles = new HashSet<GameTileController>();
        // The traversal starts at the edge moved toward, so a key ahead has settled before a key
        // behind slides into it.
        for (int column = traversal.initialColumn; column != traversal.targetColumn; column += traversal.changeColumn) {
            for (int row = traversal.initialRow; row != traversal.targetRow; row += traversal.changeRow) {
                var tile = tiles[column, row];
                if (tile == null || tile.type != GameTileController.Type.Movable) {
                    continue;
                }
                int toColumn = column, toRow = row;
                GameTileController next = null;
                // Slides over empty cells. Afterwards next holds the tile that stopped the key, or
                // null at the board's edge.
                while (IsOnBoard(toColumn + stepColumn, toRow + stepRow)) {
                    next = tiles[toColumn + stepColumn, toRow + stepRow];
                    if (next != null) {
                        break;
                    }
                    toColumn += stepColumn;
                    toRow += stepRow;
                }
                // A target merged in this move is no longer mergeable, so a row of 2,2,2,2 moved
                // left becomes 4,4 and not 8.
                var merges = next != null && next.type == GameTileController.Type.Movable
                    && next.value == tile.value && next.mergeable && tile.mergeable;
                // An opened lock neither opens again nor takes the key; the key stops in front of
                // it.
                var opens = next != null && next.type == GameTileController.Type.Lock
                    && !next.lockOpened && next.value == tile.value;
                // The key leaves its cell in every case. It is written back only where it stops,
                // which may be the same cell.
                tiles[column, row] = null;
                if (merges) {
                    next.value *= 2;
                    next.mergeable = false;
                    next.animType = GameTileController.AnimType.MergePop;
                    tile.animType = GameTileController.AnimType.MergeDestroy;
                } else if (opens) {
                    next.lockOpened = true;
                    next.animType = GameTileController.AnimType.PopLock;
                    tile.animType = GameTileController.AnimType.PopKey;
                }
                if (merges || opens) {
                    // Adds the doubled value (4 for two 2s) or the value of the opened lock.
                    data.score += next.value;
                    movedTiles.Add(next);
                    // A consumed key is sent onto the target's cell, so it always counts as moved
                    // and plays its animation.
                    toColumn = next.column;
                    toRow = next.row;
                } else {
                    tiles[toColumn, toRow] = tile;
                }
                if (toColumn != column || toRow != row) {
                    tile.column = toColumn;
                    tile.row = toRow;
                    movedTiles.Add(tile);
                }
            }
        }
        // When nothing slid, merged or opened, the move is ignored: no new key and no game-over
        // check.
        if (movedTiles.Count == 0) {
            return;
        }
        foreach (var tile in movedTiles) {
            tile.MoveTile();
        }
        PlaceKey();
        OpenDoorWhenUnlocked();
        // Lock modes and CanMove run last, so they see the new key and any new door.
        UpdateLockModes();
        if (!CanMove()) {
            GameOver();
        }
    }

    private void OpenDoorWhenUnlocked() {
        var tiles = GameData.Instance.allTilesMatrix;
        for (int column = 0; column < Constants.columns; column++) {
            // Row 0 always holds door tiles, because keys stop in front of them and opened locks
            // stay in place. So it never reads null here.
            if (tiles[column, 0].type == GameTileController.Type.Lock && !tiles[column, 0].lockOpened) {
                return;
            }
        }
        for (int column = 0; column < Constants.columns; column++) {
            // Removes both opened locks along with the walls.
            tiles[column, 0].DestroyWallTile();
            tiles[column, 0] = null;
        }
        // Raised before PlaceDoor, which reads it: level 2 gives locks 4 and 8.
        GameData.Instance.currentLevel++;
        PlaceDoor();
    }

    /// <summary>
    /// A closed lock shows itself ready while a key of its value is on the board.
    /// </summary>
    private void UpdateLockModes() {
        var tiles = GameData.Instance.allTilesMatrix;
        foreach (var doorTile in tiles) {
            if (doorTile != null && doorTile.type == GameTileController.Type.Lock && !doorTile.lockOpened) {
                var ready = false;
                foreach (var key in tiles) {
                    // Only Movable tiles count. Opened locks keep whatever lockMode they last had.
                    ready |= key != null && key.type == GameTileController.Type.Movable && key.value == doorTile.value;
                }
                doorTile.lockMode = ready;
            }
        }
    }

    /// <summary>
    /// True while a move could still change the board: an empty cell, two neighbouring keys of one
    /// value, or a key next to a closed lock of its value.
    /// </summary>
    private static bool CanMove() {
        var tiles = GameData.Instance.allTilesMatrix;
        for (int column = 0; column < Constants.columns; column++) {
            for (int row = 0; row < Constants.rows; row++) {
                // Checking only the right and lower neighbours covers every adjacent pair once.
                if (tiles[column, row] == null
                    || column + 1 < Constants.columns && CanMeet(tiles[column, row], tiles[column + 1, row])
                    || row + 1 < Constants.rows && CanMeet(tiles[column, row], tiles[column, row + 1])) {
                    return true;
                }
            }
        }
        return false;
    }

    private static bool CanMeet(GameTileController first, GameTileController second) {
        // Walls share value 0 but are never Movable. Opened locks never count, so a key beside one
        // gives no move.
        return second != null && first.value == second.value && !first.lockOpened && !second.lockOpened
            && (first.type == GameTileController.Type.Movable || second.type == GameTileController.Type.Movable);
    }

    private static bool IsOnBoard(int column, int row) {
        return column >= 0 && column < Constants.columns && row >= 0 && row < Constants.rows;
    }

    private void GameOver() {
        var score = GameData.Instance.score;
        PlayerPrefs.SetInt("LastScore", score);
        // The best score never drops below what is stored.
        PlayerPrefs.SetInt("BestScore", Mathf.Max(score, PlayerPrefs.GetInt("BestScore", 0)));
        PlayerPrefs.Save();
        PanelHandlerScore.Instance.ShowPanel();
    }
}
