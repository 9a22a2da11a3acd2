/*
 * Serves the game's interface strings in Turkish or English. Each text lives in a static
 * dictionary keyed by the language codes "tr" and "en", and a matching read-only property looks it
 * up with GameController.currentLanguage on every read. Nothing is cached, so a change to the
 * current language shows on the next property access. A language code missing from a dictionary
 * makes the indexer throw KeyNotFoundException instead of falling back, so any new language needs
 * an entry in every dictionary here.
 */
using UnityEngine;
using System.Collections.Generic;

public class Localization
{
    /// <summary>
    /// Each backing dictionary is built once by the static initializer; the trailing underscore
    /// separates it from the public property of the same name.
    /// </summary>
    static Dictionary<string, string> NEW_GAME_ = new Dictionary<string, string>()
    {
        { "tr", "YENI OYUN" },
        { "en", "NEW GAME" }
    };
    /// <summary>
    /// Reads the current language on each call, so "en" yields "NEW GAME" and "tr" yields "YENI
    /// OYUN".
    /// </summary>
    public static string NEW_GAME { get { return NEW_GAME_[GameController.currentLanguage]; } }
    
    static Dictionary<string, string> CONTINUE_ = new Dictionary<string, string>()
    {
        { "tr", "DEVAM ET" },
        { "en", "CONTINUE" }
    };
    public static string CONTINUE { get { return CONTINUE_[GameController.currentLanguage]; } }
    
    static Dictionary<string, string> TUTORIAL_ = new Dictionary<string, string>()
    {
        { "tr", "NASIL OYNANIR" },
        { "en", "TUTORIAL" }
    };
    public static string TUTORIAL { get { return TUTORIAL_[GameController.currentLanguage]; } }

    static Dictionary<string, string> LEVEL_ = new Dictionary<string, string>()
    {
        { "tr", "Skor" },
        { "en", "Score" }
    };
    /// <summary>
    /// Despite its name, LEVEL returns the score label, "Score" or "Skor".
    /// </summary>
    public static string LEVEL { get { return LEVEL_[GameController.currentLanguage]; } }


    static Dictionary<string, string> BEST_ = new Dictionary<string, string>()
    {
        { "tr", "En iyi" },
        { "en", "Best" }
    };
    public static string BEST { get { return BEST_[GameController.currentLanguage]; } }

    static Dictionary<string, string> MENU_ = new Dictionary<string, string>()
    {
        { "tr", "Menü" },
        { "en", "Menu" }
    };
    public static string MENU { get { return MENU_[GameController.currentLanguage]; } }


    static Dictionary<string, string> SHARE_ = new Dictionary<string, string>()
    {
        { "tr", "Paylaş" },
        { "en", "Share" }
    };
    public static string SHARE { get { return SHARE_[GameController.currentLanguage]; } }

    static Dictionary<string, string> YOU_SCORED_ = new Dictionary<string, string>()
    {
        { "tr", "Skorunuz" },
        { "en", "Score" }
    };
    /// <summary>
    /// In English this gives the same "Score" text as LEVEL; only the Turkish wording differs.
    /// </summary>
    public static string YOU_SCORED { get { return YOU_SCORED_[GameController.currentLanguage]; } }

    static Dictionary<string, string> BEST_SCORE_ = new Dictionary<string, string>()
    {
        { "tr", "En İyi" },
        { "en", "Best Score" }
    };
    public static string BEST_SCORE { get { return BEST_SCORE_[GameController.currentLanguage]; } }

    static Dictionary<string, string> QUIT_TEXT_ = new Dictionary<string, string>()
    {
        { "tr", "Çıkmak istediğinize emin misiniz?" },
        { "en", "Are you sure you want to quit?" }
    };
    /// <summary>
    /// ACTION_QUIT is backed by QUIT_TEXT_, the one property here whose dictionary name differs
    /// from its own.
    /// </summary>
    public static string ACTION_QUIT { get { return QUIT_TEXT_[GameController.currentLanguage]; } }


    /// <summary>
    /// The English text carries an embedded line break, so it renders on two lines; the Turkish
    /// text has none.
    /// </summary>
    static Dictionary<string, string> ACTION_NEWGAME_ = new Dictionary<string, string>()
    {
        { "tr", "Yeni oyuna başlamak istediğinize emin misiniz?" },
        { "en", "Do you want to\n start a new game?" }
    };
    public static string ACTION_NEWGAME { get { return ACTION_NEWGAME_[GameController.currentLanguage]; } }

    static Dictionary<string, string> ACTION_SCREENSHOT_ = new Dictionary<string, string>()
    {
        { "tr", "Ekran görüntüsü almak istiyor musunuz?" },
        { "en", "Do you want to save screenshot?" }
    };
    public static string ACTION_SCREENSHOT { get { return ACTION_SCREENSHOT_[GameController.currentLanguage]; } }
    
    /// <summary>
    /// The two languages differ in form: the Turkish text asks whether to continue, while the
    /// English one only states that the current game will end.
    /// </summary>
    static Dictionary<string, string> ACTION_TUTORIAL_ = new Dictionary<string, string>()
    {
        { "tr", "Şuanki oyununuz sonlandırılacak devam edilsin mi?" },
        { "en", "Starting tutorial will end your current game." }
    };
    public static string ACTION_TUTORIAL { get { return ACTION_TUTORIAL_[GameController.currentLanguage]; } }
    
    static Dictionary<string, string> YES_ = new Dictionary<string, string>()
    {
        { "tr", "Evet" },
        { "en", "Yes" }
    };
    public static string YES { get { return YES_[GameController.currentLanguage]; } }

    static Dictionary<string, string> NO_ = new Dictionary<string, string>()
    {
        { "tr", "Hayır" },
        { "en", "No" }
    };
    public static string NO { get { return NO_[GameController.currentLanguage]; } }

    static Dictionary<string, string> SWIPE_TO_UNLOCK_ = new Dictionary<string, string>()
    {
        { "tr", "Parmağınızı yukarı sürükleyin ve eşleşen sayılı anahtarlar ile kilitleri açın!" },
        { "en", "Swipe your finger to top and open the locks with the keys matching number!" }
    };
    public static string SWIPE_TO_UNLOCK { get { return SWIPE_TO_UNLOCK_[GameController.currentLanguage]; } }

    static Dictionary<string, string> GAME_OVER_ = new Dictionary<string, string>()
    {
        { "tr", "OYUN BİTTİ" },
        { "en", "GAME OVER" }
    };
    public static string GAME_OVER { get { return GAME_OVER_[GameController.currentLanguage]; } }

}
