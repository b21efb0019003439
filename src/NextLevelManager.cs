/*
 * Level-complete panel that survives scene loads and starts with every star unlit.
 * ShowLevelManager fills it from saved data: the sum score string gives a coin count and a star
 * count, and the saved current level gives the level label. Its buttons go to the next level,
 * replay the level or return to the level list, and each one hides the panel afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DigitalRuby.SoundManagerNamespace;

public class NextLevelManager : MonoBehaviour
{
    [SerializeField] private Canvas nextLevelManager = null;

    [SerializeField] private int gameLevels = 0;

    [SerializeField] private List<Image> starImage = null;

    [SerializeField] private Sprite starInactive = null;
    [SerializeField] private Sprite starActive = null;

    [SerializeField] private Button buttonNext = null;
    [SerializeField] private Button buttonReplay = null;
    [SerializeField] private Button buttonLevels = null;

    [SerializeField] private Text levelText = null;
    [SerializeField] private Text coinText = null;

    public static NextLevelManager Instance { get; set; }

    void Start()
    {
        DontDestroyOnLoad(transform.gameObject);

        Instance = this;

        nextLevelManager.enabled = false;

        buttonNext.onClick.AddListener(() => { NextLevel(); });
        buttonReplay.onClick.AddListener(() => { ReplayGame(); });
        buttonLevels.onClick.AddListener(() => { LevelsGame(); });

        foreach (Image star in starImage)
        {
            star.sprite = starInactive;
        }
    }

    public void ShowLevelManager()
    {
        nextLevelManager.enabled = true;

        // The sum score reads "coins,stars": with "120,2" and three star images, stars 0 and 1
        // light up and star 2 stays unlit.
        string[] split = SaveManager.loadSumScore().Split(new string[] { "," }, System.StringSplitOptions.None);
        int active = int.Parse(split[1]);
        for (int s = 0; s < starImage.Count; s++)
        {
            starImage[s].sprite = s < active ? starActive : starInactive;
        }

        levelText.text = string.Format("{0}",SaveManager.loadCurentLevel());
        coinText.text = string.Format("{0}",split[0]);
    }

    void NextLevel()
    {
        SoundScript.Instance.Play_S(0);
        // On the last level the completion panel shows instead of a scene load; otherwise
        // LevelManager.NextLevel saves and loads the following level, so a current level of 4
        // loads Level5.
        if (SaveManager.loadCurentLevel() == gameLevels)
        {
            FinnishedManager.Instance.ShowComplete();
        }
        else
        {
            LevelManager.NextLevel(SaveManager.loadCurentLevel()+1);
        }
        // Hidden after the load request, because this panel outlives the scene change.
        nextLevelManager.enabled = false;
    }

    void ReplayGame()
    {
        SoundScript.Instance.Play_S(0);
        LevelManager.ReplayLevel(SaveManager.loadCurentLevel());
        nextLevelManager.enabled = false;
    }

    void LevelsGame()
    {
        SoundScript.Instance.Play_S(0);
        SaveManager.SaveShowLevels(2);
        SceneManager.LoadScene("Home");
        nextLevelManager.enabled = false;
    }
}
