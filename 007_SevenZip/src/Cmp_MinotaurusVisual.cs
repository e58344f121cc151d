/*
 * Starts the model's "run" animation on every Initialize. On first initialization it also
 * registers itself for run cycle events, whose handlers are empty.
 */
using UnityEngine;

public class Cmp_MinotaurusVisual : Cmp_VisualBase, IAnimEventListener
{
	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		if (firstInit)
		{
			this.minotaurusModel.AddCycleEvent("run", this);
		}
		// Played on every initialization, so a re-initialized object restarts its run animation.
		this.minotaurusModel.Play("run");
	}

	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
	}

	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
	}

	[SerializeField]
	private ModelSheme minotaurusModel;

	private const string ANIM_RUN = "run";
}
