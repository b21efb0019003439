/*
 * Runs the player's side of a level. On start it totals the coins and stars saved for the other
 * unlocked levels, shows them with the level number, and builds a looping music source. Trigger
 * contacts with tagged objects count pickups, hand traps to the controller, or finish the level.
 * On finishing, achieve saves this run's counts, an ad and the next-level panel are shown, and the
 * game is paused.
 */
using DigitalRuby.SoundManagerNamespace;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {
    static Player instance;

    public static Player Instance {
        get {
            // Found on first access and cached; it stays null while no Player is in the scene.
            if (instance == null) {
                instance = FindObjectOfType<Player> ();
            }
            return instance;
        }
    }

    public AudioSource source { get; set; }
    public bool StartGame { get; set; }

    [SerializeField]
    private AudioClip gameMusic;

    [SerializeField]
    private GameObject panelButton;

    [SerializeField]
    private Text LevelLext, coinText, starText;

    private string[] coin_star;
    private int sumCoin, sumStar, coinLevel, starLevel;
    private int isMute;

    private void Start () {
        isMute = SaveManager.LoadMute ();
        loadScore ();
        coinLevel = 0;
        starLevel = 0;
        // sumCoin and sumStar already hold the other levels' totals from loadScore, so pickups in
        // this run add on top of them.
        coinText.text = string.Empty + sumCoin;
        starText.text = string.Empty + sumStar;
        LevelLext.text = "Level " + SaveManager.loadCurentLevel ();
        StartGame = false;
        panelButton.SetActive (true);

        // The music plays from its own new GameObject: PlayGame starts it, and trap or finish
        // contacts stop it.
        GameObject g = new GameObject ("Game_Music");
        g.AddComponent<AudioSource> ();
        source = g.GetComponent<AudioSource> ();
        source.clip = gameMusic;
        source.loop = true;

        checkMute ();
    }

    public void PlayGame () {
        source.Play ();
        panelButton.SetActive (false);
        StartGame = true;
    }

    public void OnTriggerEnter2D (Collider2D other) {
        if (other.tag == "coin") {
            SoundScript.Instance.Play_S (3);
            coinLevel++;
            sumCoin++;
            coinText.text = string.Empty + sumCoin;
        }

        if (other.tag == "star") {
            SoundScript.Instance.Play_S (4);
            starLevel++;
            sumStar++;
            starText.text = string.Empty + sumStar;
        }

        if (other.tag == "trap") {
            source.Stop ();
            SoundScript.Instance.Play_S (5);
            PlayerControler.Instance.PlayerDamage();
        }

        if (other.tag == "NextLevel") {
            source.Stop ();
            SoundScript.Instance.Play_S (6);
            achieve ();
            AdManager.Instance.ShowFull ();
            NextLevelManager.Instance.ShowLevelManager ();
            PauseManager.paused = true;
        }
    }

    private void achieve () {
        int curentLevel = SaveManager.loadCurentLevel ();
        // Scores are stored as "coins,stars", so 3 coins and 1 star give "3,1", which is the
        // format loadScore splits.
        string CoinStar = coinLevel + "," + starLevel;

        SaveManager.SaveSumScore (CoinStar);

        // A level past the open one is being cleared for the first time, so its score is saved and
        // it becomes open. A replayed level only overwrites its score when coins beat and stars
        // match or beat the stored best in coin_star.
        if (SaveManager.loadOpenLevel () < SaveManager.loadCurentLevel ()) {
            SaveManager.SaveScoreLevels (SaveManager.loadCurentLevel (), CoinStar);
            SaveManager.SaveOpenLevels (curentLevel);
        } else if (SaveManager.loadOpenLevel () >= SaveManager.loadCurentLevel () && coinLevel > int.Parse (coin_star[0]) && starLevel >= int.Parse (coin_star[1])) {
            SaveManager.SaveScoreLevels (SaveManager.loadCurentLevel (), CoinStar);
        }
    }

    private void loadScore () {
        // coin_star keeps the current level's stored best for achieve. The loop skips the current
        // level so its old score isn't added alongside this run. Each stored string needs two
        // comma-separated integers, or int.Parse throws.
        coin_star = SaveManager.LoadScoreLevels (SaveManager.loadCurentLevel ()).Split (new string[] { "," }, System.StringSplitOptions.None);
        for (int i = 1; i <= SaveManager.loadOpenLevel (); i++) {
            if (SaveManager.loadCurentLevel () != i) {
                string[] score = SaveManager.LoadScoreLevels (i).Split (new string[] { "," }, System.StringSplitOptions.None);
                sumCoin += int.Parse (score[0]);
                sumStar += int.Parse (score[1]);
            }
        }
    }

    private void checkMute () {
        // A saved value of 1 means sound on, and any other value mutes the music.
        if (isMute != 1) {
            source.mute = true;
        } else {
            source.mute = false;
        }
    }

}
