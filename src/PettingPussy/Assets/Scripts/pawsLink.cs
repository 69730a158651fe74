/*
 * gotolink opens a fixed external web page through Application.OpenURL; Start and Update are
 * empty.
 */
using UnityEngine;

public class pawsLink : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void gotolink(){
        Application.OpenURL("https://www.paws.org.ph/adopt.html");
    }
}
