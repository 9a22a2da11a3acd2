using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pool of finished tiles, so that a tile leaving the board is reused instead of destroyed.
/// </summary>
public class GameUtils {
    private static Stack<GameObject> tilePool = new Stack<GameObject>();

    public static void PushToStack(GameObject tile) {
        tile.SetActive(false);
        tilePool.Push(tile);
    }

    /// <summary>
    /// Hands back the tile kept last, active again, or null when none is kept. Tiles of a scene that
    /// has been unloaded since compare equal to null and are passed over.
    /// </summary>
    public static GameObject PopFromStack() {
        while (tilePool.Count > 0) {
            var tile = tilePool.Pop();
            if (tile != null) {
                tile.SetActive(true);
                return tile;
            }
        }
        return null;
    }
}
