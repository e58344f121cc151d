/*
 * Panel holding the task slots. It slides in for survival levels and out at level end through an
 * Interpolator it adds in Start, moving between a point 2 units above its local position and that
 * position. Show fills each slot from its index and restores child positions saved earlier. Once
 * the hide animation ends, every slot is hidden. In Start it registers with MainThread and
 * disables its own Update.
 */
using UnityEngine;

public class TasksUI : MonoBehaviour, IInterpolationListener, IMainThread
{
    public static TasksUI Instance { get; private set; }

    [SerializeField]
    private TaskSlotUI[] objectivesSlot;
	/// <summary>
	/// Children's saved local positions, restored by Normalize.
	/// </summary>
	Vector3[] normalPos;

    bool movedBack = false;

    private Interpolator interpolator;
    private float deferredShowingTime = 0f;

    public void Show()
    {
        for (int i = 0; i < objectivesSlot.Length; i++)
        {
            objectivesSlot[i].Show(i);
        }

        Normalize();

        interpolator.Stop();
        interpolator.SetState(InterpolationState.ShowUp);
        interpolator.Play();
    }

    public void Hide()
    {
        interpolator.Stop();
        interpolator.SetState(InterpolationState.Hide);
        interpolator.Play();
    }

    public void Flash(int slotId)
    {
        objectivesSlot[slotId].Flash();
    }

    /// <summary>
    /// Saves the children's local positions, then pushes each 20 units along world z; movedBack
    /// prevents a second push from overwriting the saved positions.
    /// </summary>
    public void MoveBack()
    {
        if (movedBack)
            return;

        movedBack = true;
        Transform parent = transform;

        normalPos = new Vector3[parent.GetChildCount()];
        for (int i = 0; i < normalPos.Length; i++)
        {
            normalPos[i] = parent.GetChild(i).localPosition;
        }

		for (int i = 0; i < parent.GetChildCount(); i++)
		{
			parent.GetChild(i).position += new Vector3(0f, 0f, 20);
		}
    }

	public void Normalize()
	{
        // Clearing movedBack lets a later MoveBack save positions afresh.
        movedBack = false;
		Transform parent = transform;
		
		for (int i = 0; i < normalPos.Length; i++)
		{
			parent.GetChild(i).localPosition = normalPos[i];
		}
	}

	public void LevelStart ()
	{
		if (LevelController.IsSurvival)
			Show();
		else
			Hide ();
	}

	public void LevelEnd ()
	{
		Hide();
	}

	public void PlayerDeath ()
	{
		
	}

	public void PlayerFinish ()
	{
		
	}

	public void PlayerDeathStart ()
	{
		
	}
    
	private void Start()
	{
        Instance = this;
        // Update is disabled; the panel works only through calls and interpolation callbacks.
        enabled = false;
        MainThread.GetInstance().AddListener(this);
		
		Transform parent = transform;
		
		normalPos = new Vector3[parent.GetChildCount()];
		for (int i = 0; i < normalPos.Length; i++)
		{
			normalPos[i] = parent.GetChild(i).localPosition;
		}
        
		interpolator = gameObject.AddComponent<Interpolator>();
		// The curve starts with slope 2 and flattens to slope 0 at the end, easing out.
		interpolator.Curve = new AnimationCurve(new Keyframe[]
		                                        {
			new Keyframe(0f, 0f, 2f, 2f),
			new Keyframe(1f, 1f, 0f, 0f)
		});
        
		interpolator.LerpPosition = true;
		
		interpolator.SetListener(this);
		interpolator.Speed = 2;
		
		Vector3 basePos = parent.localPosition;
		
		Vector3 endPos = basePos;
		// The animation runs from 2 units above the panel's local position down to it.
		Vector3 startPos = basePos + new Vector3(0, 2, 0);
		
        interpolator.SetFrom(startPos);
		interpolator.SetTo(endPos);
	}

    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        switch (state)
        {
            // Slots are hidden only after the hide animation finishes, so they stay visible while
            // sliding out.
            case InterpolationState.Hide:
                for (int i = 0; i < objectivesSlot.Length; i++)
                {
                    objectivesSlot[i].Hide();
                }
                break;
        }
    }
}
