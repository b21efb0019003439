/*
 * Shows a completion panel that survives scene loads and routes its three buttons: replay the
 * saved current level, go back to the level list in the Home scene, or open the store listing. The
 * panel starts hidden, and other code shows it through the static Instance that Start sets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DigitalRuby.SoundManagerNamespace;

public class FinnishedManager : MonoBehaviour
{
    [SerializeField] private Canvas canvasComplete = null;
    [SerializeField] private Button buttonReplay = null;
    [SerializeField] private Button buttonLevels = null;
    [SerializeField] private Button buttonStore = null;

    public static FinnishedManager Instance { get; set; }

    void Start()
    {
        Instance = this;

        // DontDestroyOnLoad keeps this panel alive, so each button hides it after asking for a
        // scene load.
        DontDestroyOnLoad(transform.gameObject);
        canvasComplete.enabled = false;

        buttonReplay.onClick.AddListener(() => { ReplayGame(); });
        buttonLevels.onClick.AddListener(() => { LevelsGame(); });
        buttonStore.onClick.AddListener(() => { StoreGame(); });
    }

    public void ShowComplete()
    {
        canvasComplete.enabled = true;
    }

    void ReplayGame()
    {
        SoundScript.Instance.Play_S(0);
        LevelManager.ReplayLevel(SaveManager.loadCurentLevel());
        canvasComplete.enabled = false;
    }

    void LevelsGame()
    {
        SoundScript.Instance.Play_S(0);
        SaveManager.SaveShowLevels(2);
        SceneManager.LoadScene("Home");
        canvasComplete.enabled = false;
    }

    void StoreGame()
    {
        SoundScript.Instance.Play_S(0);
        Application.OpenURL("market://details?id=com.example.puzzlegame");
        canvasComplete.enabled = false;
    }
}
