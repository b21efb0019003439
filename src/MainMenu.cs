/*
 * Runs the Home scene. Awake picks the main menu or the level list from the saved ShowLevels flag.
 * Start plays looping menu music, resets that flag, wires the buttons, seeds saved data on first
 * launch and applies the saved sound setting. Play starts the level after the saved open level, or
 * shows the completion panel once all levels are open.
 */
using DigitalRuby.SoundManagerNamespace;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    [SerializeField] private Canvas canvasMenu = null;
    [SerializeField] private Canvas canvasLevels = null;

    [SerializeField] private int gameLevels = 0;

    [SerializeField] private AudioClip menuMusic = null;

    [SerializeField] private Button buttonPlay = null;
    [SerializeField] private Button buttonLevels = null;
    [SerializeField] private Button buttonStore = null;
    [SerializeField] private Button buttonExit = null;
    [SerializeField] private Button buttonVolume = null;
    [SerializeField] private Button buttonHome = null;
    [SerializeField] private Button buttonPlay2 = null;

    [SerializeField] private Sprite volumeSprite = null;
    [SerializeField] private Sprite muteSprite = null;

    private int onStart;
    private int isMute;

    private AudioSource source;

    void Awake()
    {
        // Other screens save 2 before loading Home so it opens on the level list; Start sets the
        // flag back to 0, so later visits open on the menu.
        if (SaveManager.LoadShowLevels() > 0)
        {
            canvasMenu.enabled = false;
            canvasLevels.enabled = true;
        }
        else
            {
                canvasMenu.enabled = true;
                canvasLevels.enabled = false;
            }
    }

    void Start()
    {
        //Music score
        GameObject musicScore = new GameObject("Menu_Music");
        // The music plays from a new object made here, and its AudioSource is kept in source so
        // the mute logic can silence it.
        musicScore.AddComponent<AudioSource>();
        source = musicScore.GetComponent<AudioSource>();
        source.clip = menuMusic;
        source.loop = true;
        source.Play();
        SaveManager.SaveShowLevels(0);

        // Zero, which PlayerPrefs returns for a missing key, marks a first launch for starGame.
        onStart = SaveManager.LoadOnStart();

        buttonPlay.onClick.AddListener(() => { PlayGame(); });
        buttonLevels.onClick.AddListener(() => { LevelsGame(); });
        buttonStore.onClick.AddListener(() => { MoreGame(); });
        buttonExit.onClick.AddListener(() => { QuitGame(); });

        buttonVolume.onClick.AddListener(() => { VolumeGame(); });

        buttonHome.onClick.AddListener(() => { HomeGame(); });
        buttonPlay2.onClick.AddListener(() => { PlayGame(); });

        // Mute is read after starGame, so on first launch checkMute applies the 1 that starGame
        // saved.
        starGame();
        isMute = SaveManager.LoadMute();
        checkMute();
    }

    void Update()
    {
        // Runs every frame, so the banner stays hidden for as long as this scene is open.
        AdManager.Instance.HideBanner();
    }

    void HomeGame()
    {
        SoundScript.Instance.Play_S(0);
        canvasMenu.enabled = true;
        canvasLevels.enabled = false;
    }

    void PlayGame()
    {
        SoundScript.Instance.Play_S(0);
        // The next level is one past the saved open level: with gameLevels 10 and a saved 4,
        // Level5 loads; at 10 or more, the completion panel shows instead.
        if (SaveManager.loadOpenLevel() >= gameLevels)
        {
            FinnishedManager.Instance.ShowComplete();
        }
        else
        {
            var next_lv = SaveManager.loadOpenLevel() + 1;
            SaveManager.SaveCurentLevel(next_lv);
            SceneManager.LoadScene("Level" + next_lv);
        }
    }

    void LevelsGame()
    {
        SoundScript.Instance.Play_S(0);
        canvasMenu.enabled = false;
        canvasLevels.enabled = true;
    }

    void MoreGame()
    {
        SoundScript.Instance.Play_S(0);
        Application.OpenURL("market://details?id=com.example.puzzlegame");
    }

    void QuitGame()
    {
        Application.Quit();
    }

    void VolumeGame()
    {
        // A value of 1 means sound is on, so this branch mutes the music and effects, shows the
        // mute icon and saves 0; the other branch does the reverse and saves 1.
        if (isMute == 1)
        {
            source.mute = true;//On
            SoundScript.Instance.Mute_S();
            buttonVolume.image.sprite = muteSprite;
            isMute = 0;
            SaveManager.SaveMute(0);
        }
        else
        {
            source.mute = false;//Off
            SoundScript.Instance.Volume_S();
            buttonVolume.image.sprite = volumeSprite;
            isMute = 1;
            SaveManager.SaveMute(1);
        }
    }

    void checkMute()
    {
        if (isMute == 1)
        {
            source.mute = false;
            SoundScript.Instance.Volume_S();
            buttonVolume.image.sprite = volumeSprite;
        }
        else
        {
            source.mute = true;
            SoundScript.Instance.Mute_S();
            buttonVolume.image.sprite = muteSprite;
        }
    }

    void starGame()
    {
        // OnStart stays 0 until a first launch saves 3 below, so later launches only log; seeding
        // also saves sound on, no open levels and a "0,0" sum score.
        if (onStart > 0)
        {
            
            Debug.Log("Not initial");
        }
        else
        {
            SaveManager.SaveOnStart(3);
            SaveManager.SaveMute(1);
            SaveManager.SaveOpenLevels(0);
            SaveManager.SaveSumScore("0,0");
            
            // Seeds "0,0" for levels 1 to the count that LockManager saved, so LockManager.Unlock
            // can split each score; a count of 0 seeds nothing.
            int level = SaveManager.loadLevelsGame();
            for (int i = 0; i < level; i++)
            {
                SaveManager.SaveScoreLevels(i + 1,"0,0");
            }

            Debug.Log("Initial ***");
        }  
    }
}
