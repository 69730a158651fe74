/*
 * Holds the randomly drawn hold time that PettingSystem compares its held-touch timer against, and
 * Refresh redraws it.
 */
using UnityEngine;

public class CatMoodSystem : MonoBehaviour
{
    #region Singleton
    static CatMoodSystem instance;
    public static CatMoodSystem Instance
    {
        get
        {
            // If none exists, AddComponent runs Awake at once, which stores instance; otherwise
            // the existing object's Awake has already stored it.
            if(!FindObjectOfType<CatMoodSystem>())
            {
                GameObject go = new GameObject("CatMoodSystem");
                instance = go.AddComponent<CatMoodSystem>();
            }

            return instance;
        }
    }
    #endregion

    [SerializeField]
    float baseHoldForSeconds;
    float currentHoldForSeconds;
    public float CurrentHoldForSeconds
    {
        get
        {
            return currentHoldForSeconds;
        }
    }

    private void Awake()
    {
        instance = this;
        Refresh();
    }

    public void Refresh()
    {
        // With baseHoldForSeconds 4, the float Range gives a value from 6 to 10.
        currentHoldForSeconds = Random.Range(6f,6 + baseHoldForSeconds);
    }
}
