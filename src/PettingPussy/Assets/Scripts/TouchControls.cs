/*
 * Singleton component that reports whether touch input is switched on and whether the first touch
 * lies inside the serialized touchZone rectangle.
 */
using UnityEngine;

public class TouchControls : MonoBehaviour
{
    #region Singleton
    static TouchControls instance;
    public static TouchControls Instance
    {
        get
        {
            // Builds a new object only when no active TouchControls exists; otherwise returns the
            // one Awake last recorded.
            if(!FindObjectOfType<TouchControls>())
            {
                GameObject go = new GameObject("TouchControls");
                instance = go.AddComponent<TouchControls>();
            }

            return instance;
        }
    }
    #endregion

    [SerializeField]
    Rect touchZone;

    public bool IsActivated
    {
        get
        {
            return gameObject.activeSelf && enabled;
        }
    }

    public bool IsTouching
    {
        get
        {
            return IsActivated && Input.touches.Length > 0;
        }
    }

    public bool WithinTouchZone
    {
        get
        {
            // Reads touches[0] without a length check, so callers test IsTouching first.
            return touchZone.Contains(Input.touches[0].position);
        }
    }

    private void Awake()
    {
        instance = this;
    }
}
