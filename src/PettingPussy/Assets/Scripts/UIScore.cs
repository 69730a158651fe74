/*
 * Shows the current session score as plain digits on its Text, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class UIScore : MonoBehaviour
{
    Text uiText;
    private void Awake()
    {
        uiText = GetComponent<Text>();
    }

    private void Update()
    {
        uiText.text =  ScoreSystem.Instance.Score.ToString();
    }
}
