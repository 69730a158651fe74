/*
 * Gives any script one scene-wide place to end the game: EndGame fires the OnGameOver listeners
 * wired in the inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameOverSystem : MonoBehaviour
{
    #region Singleton
    static GameOverSystem instance;
    public static GameOverSystem Instance
    {
        get
        {
            // Creates a GameObject holding this component when none is in the scene.
            if(!FindObjectOfType<GameOverSystem>())
            {
                GameObject go = new GameObject("GameOverSystem");
                instance = go.AddComponent<GameOverSystem>();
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
    UnityEvent OnGameOver;

    public void EndGame()
    {
        OnGameOver.Invoke();
    }

    public void splatter(){

    }
}
