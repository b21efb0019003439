/*
 * Loads level scenes named "Level" plus the number; NextLevel first saves that number as the
 * current level, and ReplayLevel does not.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public static void ReplayLevel(int level)
    {
        SceneManager.LoadScene("Level"+level);
    }

    public static void NextLevel(int next)
    {
        SaveManager.SaveCurentLevel(next);
        SceneManager.LoadScene("Level" + next);
    }
}
