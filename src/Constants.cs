using UnityEngine;

/// <summary>
/// The board's size and the scale that every tile on it stands at.
/// </summary>
public class Constants {
    public const int                columns = 4;
    public const int                rows = 5;
    public static readonly Vector3  tileScale = new Vector3(0.9f, 0.9f, 1f);
}
