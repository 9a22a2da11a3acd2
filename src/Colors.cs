using UnityEngine;

/// <summary>
/// The board's colours; each list starts again once a level or a key's step passes its end.
/// </summary>
public class Colors {
    private static readonly Color32[] doorColors = {
        new Color32(110, 76, 60, 255), new Color32(60, 84, 110, 255), new Color32(70, 104, 62, 255),
        new Color32(104, 60, 110, 255)
    };

    /// <summary>
    /// One colour a step: the first is for 2, the second for 4, and so on.
    /// </summary>
    private static readonly Color32[] keyColors = {
        new Color32(240, 230, 210, 255), new Color32(236, 216, 180, 255), new Color32(242, 180, 120, 255),
        new Color32(244, 150, 100, 255), new Color32(244, 120, 90, 255), new Color32(240, 96, 60, 255),
        new Color32(236, 206, 114, 255), new Color32(236, 200, 90, 255), new Color32(236, 190, 60, 255),
        new Color32(220, 170, 40, 255), new Color32(200, 150, 30, 255)
    };

    public static Color colorDoorForLevel(int level) {
        return doorColors[level % doorColors.Length];
    }

    public static Color colorLockBackgroundForLevel(int level) {
        var door = colorDoorForLevel(level);
        return new Color(door.r * 0.6f, door.g * 0.6f, door.b * 0.6f, 1f);
    }

    /// <summary>
    /// Halfway from the door's colour to white, so a lock that a key can open stands out.
    /// </summary>
    public static Color colorLockReadyBackgroundForLevel(int level) {
        var door = colorDoorForLevel(level);
        return new Color((door.r + 1f) / 2f, (door.g + 1f) / 2f, (door.b + 1f) / 2f, 1f);
    }

    public static Color tileColorValuesForLevel(int step) {
        return keyColors[(step - 1) % keyColors.Length];
    }
}
