using UnityEngine;
using UnityEngine.UI;

public class SafeScriptChanger : MonoBehaviour
{
    public GameObject meh;
    public string safeString, dirtyString;

    // Start is called before the first frame update
    void Start()
    {
        meh = GameObject.Find("SafeMode");
    }

    void textChanger(){

        
        if(meh.GetComponent<SafeModeSystem> ().SafeModeOn){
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
