/*
 * Stores the hi-score and the money as small JSON files under Application.persistentDataPath, one
 * file per value; each save overwrites the whole file.
 */
using UnityEngine;
using System.IO;

public static class SaveSystem
{

    public static void SaveHiScore(int score)
    {
        string path = Application.persistentDataPath + "/hiscore.savdat";

        // For a score of 42 the file holds {"hiScore":42}.
        File.WriteAllText(path, JsonUtility.ToJson(new HiScoreData(score)));
    }

    public static HiScoreData LoadHiScore ()
    {
        string path = Application.persistentDataPath + "/hiscore.savdat";
        if (File.Exists(path))
        {
            return JsonUtility.FromJson<HiScoreData>(File.ReadAllText(path));
        }
        else
        {
            Debug.Log("Save file not found in " + path);
            // Returns null when no file exists yet; ScoreSystem creates the file in Awake first.
            return null;
        }
    }


    public static void SaveMoney(int money)
    {
        string path = Application.persistentDataPath + "/money.savdat";

        File.WriteAllText(path, JsonUtility.ToJson(new CurrencyData(money)));
    }

    public static CurrencyData LoadMoney()
    {
        string path = Application.persistentDataPath + "/money.savdat";
        if (File.Exists(path))
        {
            return JsonUtility.FromJson<CurrencyData>(File.ReadAllText(path));
        }
        else
        {
            Debug.Log("Save file not found in " + path);
            // Gives the same null result when the money file is missing.
            return null;
        }
    }
}
