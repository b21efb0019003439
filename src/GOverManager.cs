/*
 * Game-over panel that works like the completion panel: it survives scene loads, starts hidden and
 * is shown through the static Instance. Each button plays the click sound, acts and then hides the
 * panel. Restart reloads the saved current level; Levels and Exit both load Home but save
 * different ShowLevels flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DigitalRuby.SoundManagerNamespace;

public class GOverManager : MonoBehaviour
{
    [SerializeField] private Canvas overManager = null;
    [SerializeField] private Button buttonRestart = null;
    [SerializeField] private Button buttonLevels = null;
    [SerializeField] private Button buttonStore = null;
    [SerializeField] private Button buttonExit = null;

    public static GOverManager Instance { get; set; }

    void Start()
    {
        DontDestroyOnLoad(transform.gameObject);
        Instance = this;

        overManager.enabled = false;

        buttonRestart.onClick.AddListener(() => { ReplayGame(); });
        buttonLevels.onClick.AddListener(() => { LevelsGame(); });
        buttonStore.onClick.AddListener(() => { StoreGame(); });
        buttonExit.onClick.AddListener(() => { HomeGame(); });
    }

    public void ShowOverManager()
    {
        overManager.enabled = true;
    }

    void ReplayGame()
    {
        SoundScript.Instance.Play_S(0);
        LevelManager.ReplayLevel(SaveManager.loadCurentLevel());
        overManager.enabled = false;
    }

    void LevelsGame()
    {
        SoundScript.Instance.Play_S(0);
        // A nonzero flag makes MainMenu.Awake open Home on the level list instead of the main
        // menu.
        SaveManager.SaveShowLevels(2);
        SceneManager.LoadScene("Home");
        overManager.enabled = false;
    }

    void StoreGame()
    {
        SoundScript.Instance.Play_S(0);
        Application.OpenURL("market://details?id=com.example.puzzlegame");
        overManager.enabled = false;
    }

    void HomeGame()
    {
        SoundScript.Instance.Play_S(0);
        // Zero sends the player to the main menu canvas of Home.
        SaveManager.SaveShowLevels(0);
        SceneManager.LoadScene("Home");
        overManager.enabled = false;
    }
}
