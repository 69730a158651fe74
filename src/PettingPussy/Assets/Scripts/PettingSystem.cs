/*
 * Runs one petting round per touch: the player holds and strokes inside the touch zone, then lets
 * go in a short window just before the cat's hold time. Pet runs first each Update, advances
 * pettingTimer, decides the outcome and fires the matching event, while CheckIfPettingCorrectly
 * demands steady stroking. catHasReacted fixes one outcome per round until release, when Reset
 * clears the state.
 */
using UnityEngine;
using UnityEngine.Events;

public class PettingSystem : MonoBehaviour
{
    [SerializeField]
    float maxTimeIntervalBetweenTouches;
    /// <summary>
    /// A stroke qualifies when the touch ends up between these screen distances from its anchor.
    /// </summary>
    [SerializeField]
    float minDistanceBetweenTouches, maxDistanceBetweenTouches;

    [SerializeField]
    UnityEvent OnCorrectPetting, OnWrongPetting, OnNotPleasing, OnBitten, OnReset;

    /// <summary>
    /// Width, in seconds, of the let-go window that closes at the hold time.
    /// </summary>
    [SerializeField]
    float reflexTime;

    public GameObject letGo;
    public GameObject timer;

    [SerializeField]
    GameObject AngryEyes, NormalEyes, HappyEyes, hearts;

    public GameObject tutorial;

    [SerializeField]
    Animator PussyAnimatorController;

    [SerializeField]
    Animator CameraAnimatorController;

    public GameObject prefab;

    bool pettingOngoing = false;
    /// <summary>
    /// Once true, the outcome is fixed and input is ignored until release.
    /// </summary>
    bool catHasReacted = false;
    float pettingTimer = 0.0f;
    bool refresh = false;

    float touchIntervalTimer = 0.0f;
    Vector3 firstTouchAfterRefresh;

    // Start is called before the first frame update
    void Start()
    {
        NormalPussy();
    }

    // Update is called once per frame
    void Update()
    {
        Pet();

        if (pettingOngoing)
        {
            // With hold 8 and reflexTime 1.5 this holds for 6.5 < timer <= 8, showing the let-go
            // prompt.
            if (pettingTimer > CatMoodSystem.Instance.CurrentHoldForSeconds - reflexTime && pettingTimer <= CatMoodSystem.Instance.CurrentHoldForSeconds)
            {
                letGo.SetActive(true);
                AngryPussy();
            }
        }
        else if (!pettingOngoing)
        {
            letGo.SetActive(false);
        }


    }
    void Pet()
    {
        // Leaving the touch zone counts as a release, just like lifting the finger.
        if (TouchControls.Instance.IsTouching && TouchControls.Instance.WithinTouchZone)
        {
            if (!pettingOngoing)
            {
                pettingOngoing = true;
                CountdownSystem.Instance.StartCountdownTimer();
                hearts.SetActive(true);
                tutorial.SetActive(false);

                HAPPYPussy();

            }
            // pettingTimer stops until release.
            if (catHasReacted)
                return;

            if (pettingOngoing)
            {
                pettingTimer += Time.deltaTime;

                if (!CheckIfPettingCorrectly())
                {
                    if (!catHasReacted)
                    {
                        OnNotPleasing.Invoke();
                        AngryPussy();
                    }

                    catHasReacted = true;

                }

                // Still holding at the hold time is a bite.
                if (pettingTimer >= CatMoodSystem.Instance.CurrentHoldForSeconds)
                {
                    if (!catHasReacted)
                    {
                        CameraAnimatorController.SetBool("dead", true);
                        OnBitten.Invoke();
                    }
                    catHasReacted = true;

                    return;
                }
            }

        }
        else
        {
            if (pettingOngoing)
            {
                // With hold 8 and reflexTime 1.5, letting go at 7.0 succeeds and letting go at 5.0
                // fails.
                if (!catHasReacted && pettingTimer > CatMoodSystem.Instance.CurrentHoldForSeconds - reflexTime && pettingTimer <= CatMoodSystem.Instance.CurrentHoldForSeconds)
                {
                    OnCorrectPetting.Invoke();
                    catHasReacted = true;
                    PussyAnimatorController.SetBool("attackmode", false);
                    Instantiate(prefab, new Vector3(0f, 13f, -3.5f), Quaternion.identity);
                    NormalPussy();
                }
                else
                {

                    // After a bite or bad stroking, release fires nothing more and only resets.
                    if (!catHasReacted)
                    {
                        OnWrongPetting.Invoke();
                        AngryPussy();
                        Handheld.Vibrate();
                    }
                    catHasReacted = true;
                }
                Reset();
            }
        }
    }
    /// <summary>
    /// Reads Input.touches[0], so Pet calls it only inside its touching branch.
    /// </summary>
    bool CheckIfPettingCorrectly()
    {

        if (!refresh)
        {
            firstTouchAfterRefresh = Input.touches[0].position;
            refresh = true;
        }



        // With min 50 and max 300, a move of 120 pixels re-arms the anchor and zeros the clock.
        if (Vector2.Distance(firstTouchAfterRefresh, Input.touches[0].position) >= minDistanceBetweenTouches && Vector2.Distance(firstTouchAfterRefresh, Input.touches[0].position) <= maxDistanceBetweenTouches)
        {
            refresh = false;
            touchIntervalTimer = 0.0f;
        }

        touchIntervalTimer += Time.deltaTime;

        // A finger held still for maxTimeIntervalBetweenTouches seconds displeases the cat.
        if (touchIntervalTimer >= maxTimeIntervalBetweenTouches)
        {
            OnNotPleasing.Invoke();
            AngryPussy();
            catHasReacted = true;
            return false;
        }

        return true;
    }
    /// <summary>
    /// Eye objects are left as the outcome set them.
    /// </summary>
    void Reset()
    {
        pettingOngoing = false;
        catHasReacted = false;
        pettingTimer = 0.0f;
        hearts.SetActive(false);
        
        refresh = false;
        touchIntervalTimer = 0.0f;

        PussyAnimatorController.SetBool("attackmode", false);

        OnReset.Invoke();
    }

    /// <summary>
    /// Does what Reset does, then restores the normal eyes.
    /// </summary>
    void continueGame(){
        pettingOngoing = false;
        catHasReacted = false;
        pettingTimer = 0.0f;
        hearts.SetActive(false);
        
        refresh = false;
        touchIntervalTimer = 0.0f;

        PussyAnimatorController.SetBool("attackmode", false);

        OnReset.Invoke();
        
        NormalPussy();
    }

    /// <summary>
    /// Update calls this every frame of the window.
    /// </summary>
    void AngryPussy()
    {
        PussyAnimatorController.SetBool("attackmode", true);

        timer.SetActive(false);
        hearts.SetActive(false);

        NormalEyes.SetActive(false);
        AngryEyes.SetActive(true);
    }
    void HAPPYPussy()
    {
        NormalEyes.SetActive(false);
        AngryEyes.SetActive(false);
        HappyEyes.SetActive(true);
        
    }
    void NormalPussy()
    {
        NormalEyes.SetActive(true);
        AngryEyes.SetActive(false);
        HappyEyes.SetActive(false);
    }
}
