/*
 * Score panel that keeps a single instance in the static Instance property. ShowPanel fades the
 * panel in and fills its texts with localized labels and the best and last scores from
 * PlayerPrefs. The new-game button plays a click, starts a new game through GameController, fades
 * the panel out, and then asks AdsController to check for an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelHandlerScore : PanelHandler {
    public Text                 textNewGame;
    public Text                 textBestScore;
    public Text                 textLastScore;

    public static               PanelHandlerScore Instance { get; private set; }

    private void Awake()
    {
        // A second copy destroys its object and leaves Instance on the first.
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        Instance = this;
    }

    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
	}

    public void ShowPanel() {
        FadeInPanels();
        // A key never saved reads as 0, so a first run shows scores of 0.
        var bestScore   = PlayerPrefs.GetInt("BestScore", 0);
        var lastScore   = PlayerPrefs.GetInt("LastScore", 0);

        FadeInPanels();
        textNewGame.text        =   Localization.NEW_GAME;
        textBestScore.text      = Localization.BEST_SCORE + ": " + bestScore;
        textLastScore.text      = Localization.YOU_SCORED + ": " + lastScore;

    }

    public void ButtonClickNewGame() {
        AudioController.Instance.PlayButtonClick();
        GameController.Instance.StartNewGame();
        FadeOutPanels();
        AdsController.Instance.CheckForInterstitial();
    }
        
}
