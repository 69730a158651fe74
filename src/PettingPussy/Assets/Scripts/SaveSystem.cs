using UnityEngine;
using System.IO;

public static class SaveSystem
{

    public static void SaveHiScore(int score)
    {
        string path = Application.persistentDataPath + "/hiscore.savdat";

        HiScoreData data = new HiScoreData(score);

        File.WriteAllText(path, JsonUtility.ToJson(data));
    }

    public static HiScoreData LoadHiScore ()
    {
        string path = Application.persistentDataPath + "/hiscore.savdat";
        if (File.Exists(path))
        {
            HiScoreData data = JsonUtility.FromJson<HiScoreData>(File.ReadAllText(path));
            return data;
        }
        else
        {
            Debug.Log("Save file not found in " + path);
            return null;
        }
    }


    public static void SaveMoney(int money)
    {
        string path = Application.persistentDataPath + "/money.savdat";

        CurrencyData data = new CurrencyData(money);

        File.WriteAllText(path, JsonUtility.ToJson(data));
    }

    public static CurrencyData LoadMoney()
    {
        string path = Application.persistentDataPath + "/money.savdat";
        if (File.Exists(path))
        {
            CurrencyData data = JsonUtility.FromJson<CurrencyData>(File.ReadAllText(path));
            return data;
        }
        else
        {
            Debug.Log("Save file not found in " + path);
            return null;
        }
    }
}
