using UnityEngine;

/// <summary>
/// The game in play: its level, its score and the tiles of the board by column and row. Each
/// GameController makes a new one as it wakes.
/// </summary>
public class GameData {
    public static GameData          Instance;

    public int                      currentLevel = 1;
    public int                      score;
    public GameObject[,]            allBackgroundTilesMatrix = new GameObject[Constants.columns, Constants.rows];
    public GameTileController[,]    allTilesMatrix = new GameTileController[Constants.columns, Constants.rows];
}
