/*
 * Static wrappers over PlayerPrefs. Each setter writes one key and calls PlayerPrefs.Save so the
 * value is stored at once, and each getter reads it back, getting 0 or an empty string if the key
 * was never written. The keys hold the first-launch marker, which Home canvas to show, the sound
 * state, the summed score, the level count, the current and open level, and one score string per
 * level.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    //OnStart
    public static void SaveOnStart(int index)
    {
        PlayerPrefs.SetInt("OnStart", index);
        PlayerPrefs.Save();
    }

    public static int LoadOnStart()
    {
        return PlayerPrefs.GetInt("OnStart");
    }

    public static void SaveShowLevels(int index)
    {
        PlayerPrefs.SetInt("ShowLevels", index);
        PlayerPrefs.Save();
    }

    public static int LoadShowLevels()
    {
        return PlayerPrefs.GetInt("ShowLevels");
    }

    //Mute
    public static void SaveMute(int index)
    {
        PlayerPrefs.SetInt("Mute", index);
        PlayerPrefs.Save();
    }

    public static int LoadMute()
    {
        return PlayerPrefs.GetInt("Mute");
    }

    //SaveSumScore
    public static void SaveSumScore(string score)
    {
        PlayerPrefs.SetString("SumScore", score);
        PlayerPrefs.Save();
    }

    public static string loadSumScore()
    {
        return PlayerPrefs.GetString("SumScore");
    }

    //LevelGame
    public static void SaveLevelsGame(int levels)
    {
        PlayerPrefs.SetInt("LevelsGame", levels);
        PlayerPrefs.Save();
    }

    public static int loadLevelsGame()
    {
        return PlayerPrefs.GetInt("LevelsGame");
    }

    //ChoiceLevel
    public static void SaveCurentLevel(int level)
    {
        PlayerPrefs.SetInt("CurentLevel", level);
        PlayerPrefs.Save();
    }

    public static int loadCurentLevel()
    {
        return PlayerPrefs.GetInt("CurentLevel");
    }

    //OpenLevel
    public static void SaveOpenLevels(int index)
    {
        PlayerPrefs.SetInt("OpenLevel", index);
        PlayerPrefs.Save();
    }

    public static int loadOpenLevel()
    {
        return PlayerPrefs.GetInt("OpenLevel");
    }

    //SaveLevels
    public static void SaveScoreLevels(int index, string score)
    {
        // Per-level keys are "Level" plus the number, so level 3 uses "Level3"; the values are
        // comma-separated, such as the "0,0" that MainMenu.starGame writes.
        PlayerPrefs.SetString("Level" + index, score);
        PlayerPrefs.Save();
    }

    public static string LoadScoreLevels(int index)
    {
        return PlayerPrefs.GetString("Level" + index);
    }
}
