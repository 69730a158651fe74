/*
 * Caches its required Text component in Awake; Update leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Text))]

public class UIPussyMoney : MonoBehaviour
{
    Text uiText;
    private void Awake()
    {
        uiText = GetComponent<Text>();
    }

    private void Update()
    {
    }
}
