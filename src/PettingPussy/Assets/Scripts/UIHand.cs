/*
 * Draws a hand image at the first touch while TouchControls reports an activated touch, and hides
 * it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UIHand : MonoBehaviour
{
    Image image;
    Transform mainCanvas;

    Color transparent;
    GameObject hand;
    private void Awake()
    {
        mainCanvas = GameObject.FindWithTag("MainCanvas").transform;
        image = GetComponent<Image>();

    }

    private void Update()
    {
        if (!TouchControls.Instance.IsTouching || !TouchControls.Instance.IsActivated)
        {
            // transparent is never assigned, so it stays the default Color with alpha 0.
            image.color = transparent;
            transform.position = Vector2.zero;
        }
        else if(TouchControls.Instance.IsTouching)
        {
            image.color = Color.white;
            // Touch position is in screen pixels.
            transform.position = Input.touches[0].position;
        }
    }
}
