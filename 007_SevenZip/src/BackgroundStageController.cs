using UnityEngine;

/// <summary>
/// Counts the stages of the run's background: a run starts at the first, and each time the background is switched
/// during the run (after each battle with Hermes) the next one begins, up to the third.
/// </summary>
public class BackgroundStageController : MonoBehaviour, IBackgroundListener
{
	private static BackgroundStageController instance;

	/// <summary>The controller of the scene (found at the first call when its Awake has not run yet).</summary>
	public static BackgroundStageController Instance
	{
		get
		{
			if (instance == null)
				instance = (BackgroundStageController)FindObjectOfType(typeof(BackgroundStageController));
			return instance;
		}
	}

	private BackgroundStage currStage = BackgroundStage.FIRST;
	private bool initialized;

	public BackgroundStage CurrStage { get { return currStage; } }

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		BackgroundController.Instance.AddListener(this);
	}

	private void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	/// <summary>
	/// A background put up for a new run is the first stage; any later one shown is the next stage.
	/// </summary>
	public void IBackgroundListenerEvent(BackgroundType bgType, BackgroundEvent bgEvent)
	{
		switch (bgEvent)
		{
			case BackgroundEvent.Initilized:
				currStage = BackgroundStage.FIRST;
				initialized = true;
				break;
			case BackgroundEvent.Showed:
				if (initialized)
					initialized = false;
				else if (currStage != BackgroundStage.THIRD)
					currStage++;
				break;
		}
	}
}
