/*
 * Pause menu for a level scene. Pausing stops the player's audio, shows the menu and sets
 * ParallaxScript.Horizontal to 0, and resuming undoes each step. The static paused flag is the one
 * switch, and Update turns it into Time.timeScale every frame. Restart, Levels and Home leave for
 * another scene; Levels and Home also save which Home canvas to show.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DigitalRuby.SoundManagerNamespace;

public class PauseManager : MonoBehaviour
{
    [SerializeField] private GameObject pauseMenu = null;

    [SerializeField] private Button buttonPause = null;
    [SerializeField] private Button buttonResume = null;
    [SerializeField] private Button buttonRestart = null;
    [SerializeField] private Button buttonLevels = null;
    [SerializeField] private Button buttonExit = null;

    public static bool paused;

    void Start()
    {
        pauseMenu.SetActive(false);

        // paused is static and outlives a scene load, so each new pause menu clears it.
        paused = false;

        buttonPause.onClick.AddListener(() => { PauseGame(); });
        buttonResume.onClick.AddListener(() => { ResumeGame(); });
        buttonRestart.onClick.AddListener(() => { RestartGame(); });
        buttonLevels.onClick.AddListener(() => { LevelsGame(); });
        buttonExit.onClick.AddListener(() => { HomeGame(); });
    }
    
    void Update()
    {
        if (paused)
        {
            // A time scale of 0 stops time-scaled motion, while UI clicks still arrive, so Resume
            // can still be pressed.
            Time.timeScale = 0;
        }
        else if (!paused)
        {
            Time.timeScale = 1;
        }
    }

    public void PauseGame()
    {
        Player.Instance.source.Pause();
        SoundScript.Instance.Play_S(0);
        paused = true;
        pauseMenu.SetActive(true);
        ParallaxScript.Horizontal = 0;
    }
    
    void ResumeGame()
    {
        Player.Instance.source.Play();
        SoundScript.Instance.Play_S(0);
        paused = false;
        pauseMenu.SetActive(false);
        ParallaxScript.Horizontal = 1;
    }

    void RestartGame()
    {
        SoundScript.Instance.Play_S(0);
        // Cleared before the reload request so that Update brings time back to full speed.
        paused = false;
        LevelManager.ReplayLevel(SaveManager.loadCurentLevel());
        pauseMenu.SetActive(false);
    }

    void LevelsGame()
    {
        SoundScript.Instance.Play_S(0);
        SaveManager.SaveShowLevels(2);
        SceneManager.LoadScene("Home");
    }

    void HomeGame()
    {
        SoundScript.Instance.Play_S(0);
        SaveManager.SaveShowLevels(0);
        SceneManager.LoadScene("Home");
    }
}
