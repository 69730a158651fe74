/*
 * Activates gameoverPanel delayTime seconds after this object is enabled; each enable schedules it
 * again.
 */
using UnityEngine;

public class delaySetActiveTrue : MonoBehaviour
{

    [SerializeField]
    private float delayTime;
    public GameObject gameoverPanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void trigger(){
        gameoverPanel.SetActive(true);
    }

    private void OnEnable() {
        // This is a call by string name, so it must match trigger.
        Invoke("trigger", delayTime);
    }
}
