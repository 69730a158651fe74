/*
 * Pauses and resumes the game through the global Time.timeScale, firing inspector-wired events,
 * and reloads the active scene for a retry.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class PauseSystem : MonoBehaviour
{
    

    #region Singleton
    static PauseSystem instance;
    public static PauseSystem Instance
    {
        get
        {
            if(!FindObjectOfType<PauseSystem>())
            {
                GameObject go = new GameObject("PauseSystem");
                instance = go.AddComponent<PauseSystem>();
            }

            return instance;
        }
    }
    #endregion

    private void Awake()
    {
        instance = this;
    }

    [SerializeField]
    UnityEvent OnPause, OnUnpause;

    private void Start()
    {
        // timeScale outlives scene loads, so this start undoes a pause left over from before
        // Retry.
        Unpause();
    }
    public void Pause()
    {
        // Scaled deltaTime becomes 0, which freezes the countdown and petting timers.
        Time.timeScale = 0.0f;
        OnPause.Invoke();
    }
    public void Unpause()
    {
        Time.timeScale = 1f;
        OnUnpause.Invoke();
    }

    public void Retry()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
