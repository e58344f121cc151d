using UnityEngine;

/// <summary>
/// The look of Hermes flying in the run: the rival control turns him to flying in, flying away
/// and beaten, and takes his coins from the emitter point.
/// </summary>
public class Cmp_GermesVisualBase : ComponentBase
{
	private const string ANIM_FLY_NAME = "fly";
	private const string ANIM_FLYAWAY_NAME = "flyAway";
	private const string ANIM_BEATEN_NAME = "beaten";

	[SerializeField]
	private ModelSheme germesModel;
	[SerializeField]
	private Transform coinEmmiterPoint;

	public override void Initialize(bool firstInit)
	{
	}

	public void Fly()
	{
		germesModel.Play(ANIM_FLY_NAME);
	}

	/// <summary>
	/// restart plays the fly-away from its start; otherwise a fly-away already playing goes on.
	/// </summary>
	public void FlyAway(bool restart)
	{
		if (restart || !germesModel.IsPlaying(ANIM_FLYAWAY_NAME))
		{
			germesModel.Play(ANIM_FLYAWAY_NAME);
		}
	}

	public void Beaten()
	{
		germesModel.Play(ANIM_BEATEN_NAME);
	}

	public Transform GetCoinEmmiterPoint()
	{
		return coinEmmiterPoint;
	}
}
