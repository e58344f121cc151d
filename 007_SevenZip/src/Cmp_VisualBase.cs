/*
 * Switches the object's drawing layer between a live and a dead layer through
 * DrawingOrder.SetLayer. Reset, which Initialize also runs, applies the default state.
 * SetLiveLayer and SetDeadLayer act only on a real change that canBeLive or canBeDead allows.
 * Awake must run first to cache selfTransform.
 */
using UnityEngine;

public class Cmp_VisualBase : ComponentBase
{
	[SerializeField]
	private int liveLayer;
	[SerializeField]
	private int deadLayer;

	[SerializeField]
	private bool canBeLive = true;
	[SerializeField]
	private bool canBeDead = true;

	[SerializeField]
	private bool defaultIsLive = true;

	[SerializeField]
	private bool isometry;

    protected Transform selfTransform;

	private bool live = true;

	protected virtual void Awake()
	{
		selfTransform = transform;
	}
	
	public void Reset()
	{
		live = defaultIsLive;

        DrawingOrder.SetLayer(selfTransform, live ? liveLayer : deadLayer, live, isometry);
	}
	
	public override void Initialize(bool firstInit = false)
	{
		Reset();
	}

    protected void SetLiveLayer()
	{
		if (canBeLive && !live)
		{
			live = true;
            DrawingOrder.SetLayer(selfTransform, liveLayer, true, isometry);
		}
	}
	
	protected void SetDeadLayer()
	{
		if (canBeDead && live)
		{
			live = false;
            DrawingOrder.SetLayer(selfTransform, deadLayer, false, isometry);
		}
	}
}
