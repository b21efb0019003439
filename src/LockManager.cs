/*
 * Builds the level-select grid from a list of buttons. Lock first draws every button as locked,
 * with its number and three unlit stars. Unlock then enables, redraws and wires up the first
 * unlocked buttons and lights their stars from each saved score. Lock must run first, because
 * Unlock only redraws the buttons it opens.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DigitalRuby.SoundManagerNamespace;

public class LockManager : MonoBehaviour
{
    [SerializeField] private List<Button> levelsButton = null;
    [SerializeField] private Sprite level_A_Icon = null;
    [SerializeField] private Sprite level_I_Icon = null;
    [SerializeField] private Sprite level_Lock_Icon = null;
    [SerializeField] private Sprite level_Unlock_Icon = null;
    [SerializeField] private Sprite star_A_Icon = null;
    [SerializeField] private Sprite star_I_Icon = null;

    void Awake()
    {
        // Saves the button count as the number of levels; MainMenu.starGame reads it to seed one
        // score entry per level.
        SaveManager.SaveLevelsGame(levelsButton.Count);
    }

    void Start()
    {
        Lock();
        Unlock();
    }

    void Lock()
    {
        for (int i = 0; i < levelsButton.Count; i++)
        {
            levelsButton[i].GetComponent<Button>().enabled = false;
            levelsButton[i].transform.GetChild(0).GetComponent<Image>().sprite = level_I_Icon;
            levelsButton[i].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = string.Format("{0}", i+1);
            levelsButton[i].transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().sprite = level_Lock_Icon;
            levelsButton[i].transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().sprite = star_I_Icon;
            levelsButton[i].transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().sprite = star_I_Icon;
            levelsButton[i].transform.GetChild(1).transform.GetChild(2).GetComponent<Image>().sprite = star_I_Icon;
        }
    }

    void Unlock()
    {
        // Opens one level past the saved open level, capped at the button count. With 5 buttons
        // and a saved 2, unlock is 3 and levels 1 to 3 open; a saved 5 gives 6, which drops back
        // to 5.
        int unlock = SaveManager.loadOpenLevel();
        unlock += 1;
        if (unlock > levelsButton.Count)
        {
            unlock--;
        }
        for (int i = 0; i < unlock; i++)
        {
            // Copied on each pass so that each click handler keeps its own level number instead of
            // the shared loop variable.
            int levelIndex = i + 1;
            levelsButton[i].GetComponent<Button>().enabled = true;
            levelsButton[i].GetComponent<Button>().onClick.AddListener(() => { levelScenes(levelIndex); });
            levelsButton[i].transform.GetChild(0).GetComponent<Image>().sprite = level_A_Icon;
            levelsButton[i].transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text = string.Format("{0}", levelIndex);
            levelsButton[i].transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().sprite = level_Unlock_Icon;

            // The saved score is comma-separated, and its second field is the star count: "40,2"
            // lights the first two star slots.
            string[] split = SaveManager.LoadScoreLevels(levelIndex).Split(new string[] { "," }, System.StringSplitOptions.None);
            int active = int.Parse(split[1]);
            for (int a = 0; a < active; a++)
            {
                levelsButton[i].transform.GetChild(1).transform.GetChild(a).GetComponent<Image>().sprite = star_A_Icon;
            }
        }
    }

    void levelScenes(int scene)
    {
        // Saves the chosen level as current, so the replay and next-level code read it after the
        // scene loads.
        SaveManager.SaveCurentLevel(scene);
        for (int i = 0; i < levelsButton.Count; i++)
        {
            SoundScript.Instance.Stop_M(0);
            SceneManager.LoadScene("Level" + scene);
        }
    }
}
