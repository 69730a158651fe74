/*
 * Serializable holder for curMoola, written and read as JSON by SaveSystem.
 */
using UnityEngine;

[System.Serializable]
public class CurrencyData
{
    public int curMoola;

    public CurrencyData(int newMoney)
    {
        curMoola = newMoney;
    }

   

}
