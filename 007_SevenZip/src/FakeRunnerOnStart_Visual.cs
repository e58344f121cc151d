/*
 * Drives the runner's model. Each Initialize picks one of two run animations at random, and each
 * frame sets the animation speed from the runner's Velocity.
 */
using UnityEngine;

public class FakeRunnerOnStart_Visual : Cmp_VisualBase
{
	const string ACTION_RUN1 = "run";
	const string ACTION_RUN2 = "run2";
	const string ACTION_RUN3 = "run3";

	const float ANIMATION_SPEED_ADDITIONAL = 0.35f;
	const float DIV_5_6_MULT_HALF = 0.8928572f;
	
	[SerializeField]
	ModelSheme model;
	
	FakeRunnerOnStart runner;
	
	void SetRunAnimation()
	{
		model.Play((Random.value > 0.5f)? ACTION_RUN1 : ACTION_RUN2);
	}
	
	public override void Initialize (bool firstInit)
	{
		base.Initialize (firstInit);
		if (firstInit)
		{
			// runner is cached only on first init, and Update depends on it.
			runner = playObject as FakeRunnerOnStart;
		}
		
		SetRunAnimation();
	}
	
	void Update()
	{
		model.SetCurAnimSpeed(runner.Velocity);
	}
}
