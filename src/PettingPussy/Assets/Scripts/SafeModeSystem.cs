/*
 * Holds the SafeModeOn flag read by SafeScriptChanger; Start forces it false.
 */
using UnityEngine;

public class SafeModeSystem : MonoBehaviour
{

    public bool SafeModeOn;
    // Start is called before the first frame update
    void Start()
    {
        SafeModeOn = false;
    }
}
