/*
 * Chooses and creates the live pursuer control. In mission mode with the HERMES level pack it uses
 * the prefab for the current level, clamped to the last prefab; otherwise it creates the survival
 * prefab once. InstantiateControl destroys the previous copy, parents the new one here, gives it a
 * coin emitter copied from this object's emitter if it has none, and initializes it.
 */
using UnityEngine;

public class Cmp_GermesControlSet : ComponentBase
{
	[SerializeField]
	private Cmp_GermesControl germesSurvival;

    [SerializeField]
	private Cmp_GermesControl[] germesLevel;
	private Cmp_GermesControl currentGermesControl;

	private int currentLevel = -1;

	//seting material for germes
    [SerializeField]
    private Material changedMaterial;
    [SerializeField]
    private Texture2D originalTexture;
    [SerializeField]
    private Texture2D newTexture;

	// Use this for initialization
    private void Awake()
    {
        // Clears the static listener list before any control registers listeners.
        Cmp_GermesControl.ClearListenerList();
    }

	public Cmp_GermesControl GetGermesControl()
	{
		if (LevelController.IsMission)
		{
			int lpIndex, lvlIndex;
			lpIndex = lvlIndex = -1;
			LevelController.GetLevelPackLevel(out lpIndex, out lvlIndex);

			if (lpIndex > 0)
			{
                Constants.LevelPack lp = (Constants.LevelPack)lpIndex;
                if (lp == Constants.LevelPack.HERMES)
                {
                    // A new prefab is created only when the level changes. For example, level 5
                    // with three prefabs uses germesLevel[2].
                    if (lvlIndex != currentLevel)
                    {
                        int tmp = MathUtil.Min(germesLevel.Length - 1, lvlIndex);
                        InstantiateControl(germesLevel[tmp]);
                        currentLevel = lvlIndex;
                    }
                }
			}
		}
		else if (!currentGermesControl)
		{
			InstantiateControl(germesSurvival);
		}

        currentGermesControl.newTexture = originalTexture;

		return currentGermesControl;
	}

    public override void Initialize(bool firstInit)
    {

    }

	private void InstantiateControl(Cmp_GermesControl germesControl)
	{
		if (currentGermesControl)
		{
			Destroy(currentGermesControl.gameObject);
		}

		currentGermesControl = Instantiate(germesControl) as Cmp_GermesControl;
		Transform tr = currentGermesControl.transform;
		
		tr.parent = transform;
		tr.localPosition = new Vector3();

		// The new emitter copies this object's emit distance, and this object's emitter is
		// disabled.
		if (tr.GetComponent<Cmp_CoinEmitter>() == null)
		{
			Cmp_CoinEmitter controlEmitter = tr.gameObject.AddComponent<Cmp_CoinEmitter>();
			Cmp_CoinEmitter thisEmitter = GetComponent<Cmp_CoinEmitter>();

			controlEmitter.SetEmitDistance(thisEmitter.GetEmitDistance());
			thisEmitter.enabled = false;
		}

        // The first call binds the PlayObject and runs first-time setup; the second is the plain
        // init.
        currentGermesControl.Initialize(GetComponent<PlayObject>(), firstInit: true);
        currentGermesControl.Initialize(false);
        currentGermesControl.gameObject.SetActiveRecursively(this.gameObject.active);
	}

    private void Update()
    {
    }
}
