using UnityEngine;

/// <summary>
/// Plays the game's sounds through one AudioSource.
/// </summary>
public class AudioController : MonoBehaviour {
    public AudioSource          audioSource;
    public AudioClip            clipTileMerge;
    public AudioClip            clipButtonClick;

    public static               AudioController Instance { get; private set; }

    private void Awake() {
        Instance = this;
    }

    /// <summary>
    /// PlayOneShot lets the clips overlap on the one source instead of cutting off a sound still
    /// playing.
    /// </summary>
    public void PlayTileMerge() {
        audioSource.PlayOneShot(clipTileMerge);
    }

    public void PlayButtonClick() {
        audioSource.PlayOneShot(clipButtonClick);
    }
}
