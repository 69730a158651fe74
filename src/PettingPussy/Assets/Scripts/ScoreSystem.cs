/*
 * Tracks the session score and the saved hi-score, writing each new best to disk at once through
 * SaveSystem.
 */
using UnityEngine;

public class ScoreSystem : MonoBehaviour
{
    #region Singleton
    static ScoreSystem instance;
    public static ScoreSystem Instance
    {
        get
        {
            if (!FindObjectOfType<ScoreSystem>())
            {
                GameObject go = new GameObject("ScoreSystem");
                instance = go.AddComponent<ScoreSystem>();
            }
            return instance;
        }
    }
    #endregion
    private void Awake()
    {
        string path = Application.persistentDataPath + "/hiscore.savdat";
        // A missing file is created holding 0, which leaves currentHiScore at its default 0;
        // otherwise the stored value is loaded.
        if (!System.IO.File.Exists(path))
        {
            SaveSystem.SaveHiScore(0);
        }
        else if (System.IO.File.Exists(path))
        {
            currentHiScore = SaveSystem.LoadHiScore().hiScore;
        }
        instance = this;
    }

    int currentHiScore;
    public int CurrentHiScore
    {
        get
        {
            return currentHiScore;
        }
    }

    int score;
    public int Score
    {
        get
        {
            return score;
        }
    }

    public void AddScore(int pointsToAdd)
    {
        score += pointsToAdd;
        // With hi-score 10 and score 8, AddScore(5) gives 13, which is saved and read back as the
        // new hi-score.
        if (score > currentHiScore)
        {
            SaveSystem.SaveHiScore(score);
            currentHiScore = SaveSystem.LoadHiScore().hiScore;
        }
    }
}
