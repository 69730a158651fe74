/*
 * Serializable wrapper so JsonUtility can save and load the hi-score as JSON.
 */
using UnityEngine;

[System.Serializable]
public class HiScoreData
{
    public int hiScore;

    public HiScoreData(int newHiScore)
    {
        hiScore = newHiScore;
    }
}
