/*
 * Keeps one results-screen instance and lets callers slide it in or out through the static Active
 * property. Awake stores the instance, its resting local position and its Interpolator. Showing
 * reopens the leaderboard or medals that match RSManager.CurState; hiding closes both.
 */
using UnityEngine;


public class RSMain : MonoBehaviour, IInterpolationListener
{
    private static RSMain instance;

    /// <summary>
    /// Static, so it can be read with no instance; Initialize sets it to true.
    /// </summary>
    private static bool isActive;

    private Interpolator interpolator;
    private Vector3 startPosition;

    public static RSMain Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        Initialize();
    }

    private void Initialize()
    {
        if (gameObject == null)
        {
            Debug.LogWarning("gameObject of SurvivalResultScreen not found.");
        }
        else
        {
            startPosition = gameObject.transform.localPosition;
            
            interpolator = gameObject.GetComponent<Interpolator>();

            if (interpolator == null)
            {
                Debug.LogWarning("interpolator of SurvivalResultScreen not found.");
            }
        }

        isActive = true;
    }

    public static bool Active
    {
        get 
        {
            return isActive;
        }
        set
        {
            // Without an instance the request is ignored and isActive keeps its value.
            if (instance == null)
            {
                return;
            }
            
            // When the game object compares equal to null, Initialize runs again, which sets
            // isActive to true whatever value was asked for.
            if (instance.gameObject == null)
            {
                instance.Initialize();
                if (instance.gameObject == null)
                {
                    Debug.LogWarning("gameObject of SurvivalResultScreen is NULL. Can't set Active to " + value);
                }
            }
            else
            {
                isActive = value;
                if (isActive)
                {
                    // Only the panel for the current state is reopened; any other state shows
                    // neither.
                    if (RSManager.CurState == ResultScreenState.ShowLeaderBoard)
                    {
                        LeaderboardManager.Instance.Show();
                    }
                    if (RSManager.CurState == ResultScreenState.ShowMissions)
                    {
                        Medals.Instance.ShowMedalsOnLocation(LocationManager.GetPreloadedLocation(), false);
                    }

                    

                    if (instance.interpolator != null)
                    {
                        // Slides up from 15 units below the resting position.
                        instance.interpolator.SetFrom(new Vector3(
                            instance.startPosition.x, instance.startPosition.y - 15, instance.startPosition.z));
                        instance.interpolator.SetTo(instance.startPosition);
                        instance.interpolator.SetState(InterpolationState.ShowUp);
                        instance.interpolator.Play();
                    }
                }
                else
                {
                    LeaderboardManager.Instance.Hide();
                    Medals.Instance.HideAllMedals();
                    if (instance.interpolator != null)
                    {
                        instance.interpolator.SetTo(instance.startPosition);
                        // Animates in Hide state with the from point 15 units above rest; the
                        // listener is registered only on this path.
                        instance.interpolator.SetFrom(new Vector3(
                            instance.startPosition.x, instance.startPosition.y + 15, instance.startPosition.z));
                        instance.interpolator.SetState(InterpolationState.Hide);
                        instance.interpolator.SetListener(instance);
                        instance.interpolator.Play();
                    }
                }
            }
        }
    }

    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        if(state == InterpolationState.Hide)
        {
        }
    }
}
