/*
 * Deactivates its GameObject, without destroying it, delayTime seconds after each enable.
 */
using UnityEngine;

public class TimeDestroy : MonoBehaviour
{
    [SerializeField]
    float delayTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    void trigger(){
        gameObject.SetActive(false);
    }

    private void OnEnable() {
        // Invoked by name, so renaming trigger breaks the call.
        Invoke("trigger", delayTime);
    }
}
