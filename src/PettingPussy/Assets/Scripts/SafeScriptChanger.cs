/*
 * Each frame, shows safeString or dirtyString on its Text, depending on the SafeModeOn flag of the
 * object named SafeMode.
 */
using UnityEngine;
using UnityEngine.UI;

public class SafeScriptChanger : MonoBehaviour
{
    public GameObject safeMode;
    public string safeString, dirtyString;

    // Start is called before the first frame update
    void Start()
    {
        // Found once by exact object name; Update relies on it.
        safeMode = GameObject.Find("SafeMode");
    }

    void textChanger(){

        
        if(safeMode.GetComponent<SafeModeSystem> ().SafeModeOn){
            GetComponent<Text>().text = safeString;
        }else{
            GetComponent<Text>().text = dirtyString;
        }
    }

    // Update is called once per frame
    void Update()
    {
        textChanger();
    }
}
