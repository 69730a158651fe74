/*
 * Rewrites its Text each frame with the current hi-score, for example Hi-Score: 13.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class UIHiScore : MonoBehaviour
{
    Text uiText;
    private void Awake()
    {
        uiText = GetComponent<Text>();
    }

    private void Update()
    {
        uiText.text = "Hi-Score: " + ScoreSystem.Instance.CurrentHiScore.ToString();
    }
}
