/*
 * Shows a mountain in two phases of sprites and records which phase was last shown.
 */
using UnityEngine;

public class RightMountain : MonoBehaviour 
{
    [SerializeField]
    private exSprite[] firstPhase;

    [SerializeField]
    private exSprite[] secondPhase;
            
    public static RightMountain Instance { get; private set; }
    public MountainPhase CurrentState { get; private set; }

	public void Show(MountainPhase phase)
    {
        // Each phase enables only its own sprites and never disables the other set, so showing
        // HeadHand after Body leaves both visible. Other phase values only change CurrentState.
        switch (phase)
        {
            case MountainPhase.Body:
                foreach (var spr in firstPhase)
                    spr.enabled = true;
                break;
            case MountainPhase.HeadHand:
                foreach (var spr in secondPhase)
                    spr.enabled = true;
                break;
        }

        CurrentState = phase;
	}	

    public void Hide()
    {
        // Disables every child sprite from either phase and sets CurrentState to Hide.
        foreach (var spr in GetComponentsInChildren<exSprite>())
            spr.enabled = false;
        CurrentState = MountainPhase.Hide;
    }

    private void Awake()
    {
        Instance = this;
    }
}
