using UnityEngine;

/// <summary>
/// Folding animation handler.
/// </summary>
public class MarketUI_Folding : MonoBehaviour
{
	// Animation clip's name.
	private const string foldingAnimationName = "MarketFoldingAnimation";
	// Animation controller's link.
	[SerializeField]
	private Animation anim;
	// Indicator of first use of StartAnimation function.
	private bool init;

    public bool StartAnimation(float time = 0.0f)
	{
		bool checkSecondFold = false;

		// Check if more that 70% of animation time has passed and re-wind it if necessary.
        if ((anim[foldingAnimationName].time / anim[foldingAnimationName].length) > 0.7f)
        {
            anim.Stop();
            checkSecondFold = true;
        }

        anim.Play(foldingAnimationName);
		
		// For the first time the animation fills the entire unfold.
		if (init == true)
		{
			// Later calls play at 1.5x speed. The first call plays at 100x, so the initial state
			// appears almost at once.
			anim[foldingAnimationName].speed = 1.5f;
		}
		else 
		{
			init = true;
			anim[foldingAnimationName].speed = 100.0f;
		}
		// On the first call the animation is at 0 time.
        if (time != 0.0f)
        {
            anim[foldingAnimationName].time = time;
        }	
        return checkSecondFold;
	}
}
