/*
 * Shows a text banner whose center sprite stretches between two end caps, animated in and out by
 * two interpolators. Awake and Start cache the transforms, meshes and rest position that Show
 * relies on. Show displays the first entry, sizes the banner to the text and plays the show
 * animation; when that ends, InterpolationEnd passes the remaining entries to the caller's
 * handler. Update keeps the layout fitted to the text, keeps Left and LeftTop banners inside the
 * camera view, and hides the banner once the entry's time has passed.
 */
using System;
using UnityEngine;

/// <summary>
/// 警告！！注意
/// 修改 字体、底图的scale就会自动尝试缩放text大小
/// </summary>
public class Tittle : MonoBehaviour, IInterpolationListener
{

	[SerializeField]
	protected Interpolator showInter;
	
	[SerializeField]
	protected  Interpolator hideInter;
	
	[SerializeField]
	protected bool needScaleControl = true;

	[SerializeField]
	protected bool needHideTime = true;

	[SerializeField]
	protected exSpriteFont textSprite;

	[SerializeField]
	protected exSprite left;

	[SerializeField]
	protected  exSprite right;

	[SerializeField]
	protected Camera thisCamera;

	protected exSprite center;
	protected Vector3 startPos;
	protected Mesh textMesh;
	protected Mesh thisMesh;
	protected float showTime;
	protected float timeToShow;
	protected bool showed;
	/// <summary>
	/// Entries after the first one passed to Show, or null when only one was given; null also keeps
	/// the handler from being called.
	/// </summary>
	protected TittleInfo[] nextTittlesToShow;
	protected TittlePos tPos;
	protected Action<TittleInfo[], TittlePos> completitionHandler;

	private Transform thisTransform;
	private Transform leftTransform;
	private Transform rightTransform;
	private Transform thisCameraTransform;
	private Transform textSpriteTransform;

	private void Awake ()
	{
		thisTransform = transform;
		leftTransform = left.transform;
		rightTransform = right.transform;
		thisCameraTransform = thisCamera.transform;
		textSpriteTransform = textSprite.transform;
	}

	public void Show(TittleInfo[] tittlesToShow, TittlePos tPos, Action<TittleInfo[], TittlePos> afterShow = null)
	{
		if (!MainThread.GetInstance().IsLevelPlaying)
		{
			return;
		}
		if (this == null)
		{
			return;
		}
		// The array must hold at least one entry, since index 0 is read without a check.
		TittleInfo info = tittlesToShow[0];

		showTime = 0;
		timeToShow = info.TimeToShow;
		showed = true;
		this.tPos = tPos;
		if (tittlesToShow.Length > 1)
		{
			nextTittlesToShow = new TittleInfo[tittlesToShow.Length-1];
			for(int i = 1; i < tittlesToShow.Length; i++)
			{
				nextTittlesToShow[i - 1] = tittlesToShow[i];
			}
		}
		else
		{
			nextTittlesToShow = null;
		}
		exPlane[] planes = GetComponentsInChildren<exPlane>();
		foreach(exPlane plane in planes)
		{
			plane.enabled = true;
		}
		thisTransform.localPosition = startPos;
		textSprite.text = info.Text;


		// Rebuilds the text mesh first so its bounds match the new text before the caps are
		// placed.
		textSprite.ForceUpdateMesh(textMesh);

		Vector3 targetPos = rightTransform.localPosition;
		// Each cap sits half the text width, times this object's x scale, from the text center;
		// e.g. text at x 0, mesh width 4 and scale 0.5 put the right cap at 1 and the left cap at
		// -1.
		targetPos.x = textSpriteTransform.localPosition.x + textMesh.bounds.size.x * 0.5f * thisTransform.localScale.x;
		rightTransform.localPosition = targetPos;

		targetPos = leftTransform.localPosition;
		targetPos.x = textSpriteTransform.localPosition.x - textMesh.bounds.size.x * 0.5f * thisTransform.localScale.x;
		left.transform.localPosition = targetPos;
		
		Vector2 scale = center.scale;
		// The center spans the cap gap plus 0.03; with caps at -1 and 1 and center.width 2,
		// scale.x becomes 2.03 / 2 = 1.015.
		scale.x = (rightTransform.localPosition.x -
		           leftTransform.localPosition.x + 0.03f)/center.width;
		center.scale = scale;
		completitionHandler = afterShow;
		thisTransform.localRotation = Quaternion2DHelper.RotationWithDegrees(info.Angle);
		showInter.SetState(InterpolationState.ShowUp);
		showInter.Play();
	}

	public virtual void Hide()
	{
		if (this == null)
		{
			return;
		}
		if (!showed)
		{
			return;
		}
		hideInter.SetState(InterpolationState.Hide);
		hideInter.Play();
	}

	/// <summary>
	/// Stops both animations and zeroes the scale at once; showed is reset, but the planes stay
	/// enabled.
	/// </summary>
	public void ForceHide()
	{
		if (this == null)
		{
			return;
		}
		if (hideInter != null)
		{
			hideInter.Stop();
		}

		if (showInter != null)
		{
			showInter.Stop();
		}
		if (this != null && transform != null)
		{
			thisTransform.localScale = new Vector3(0, 0, 1);
		}

		showed = false;
	}
	
	
	public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
	{

		switch (state)
		{
		case InterpolationState.Hide:
			showed = false;
			exPlane[] planes = GetComponentsInChildren<exPlane>();
			foreach(exPlane plane in planes)
			{
				plane.enabled = false;
			}
			break;
		case InterpolationState.ShowUp:
			// The handler runs only while further entries remain, so showing the last entry never
			// calls it.
			if (nextTittlesToShow != null && completitionHandler != null)
			{
				completitionHandler(nextTittlesToShow, tPos);
			}
			break;
		}
	}
	
	
	// Use this for initialization
	void Start ()
	{

		startPos = thisTransform.localPosition;
		center = GetComponent<exSprite>();
		textMesh = textSprite.GetComponent<MeshFilter>().sharedMesh;
		thisMesh = GetComponent<MeshFilter>().sharedMesh;
		hideInter.SetListener(this);
		showInter.SetListener(this);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!showed || this == null)
		{
			return;
		}
		if (needScaleControl)
		{
			textSprite.ForceUpdateMesh(textMesh);
			Vector3 targetPos = rightTransform.localPosition;
			
			targetPos.x = textSpriteTransform.localPosition.x + textMesh.bounds.size.x * 0.5f * thisTransform.localScale.x;
			rightTransform.localPosition = targetPos;
			
			targetPos = leftTransform.localPosition;
			targetPos.x = textSpriteTransform.localPosition.x - textMesh.bounds.size.x * 0.5f * thisTransform.localScale.x;
			leftTransform.localPosition = targetPos;
			
			// Left-anchored banners whose left cap would cross the camera's left edge (half the
			// orthographic width left of the camera, plus 0.5) are shifted right.
			if (tPos == TittlePos.Left ||
			    tPos == TittlePos.LeftTop)
				
			{
				if (leftTransform.position.x - left.width * left.scale.x <
				    thisCameraTransform.position.x - thisCamera.orthographicSize * thisCamera.aspect + 0.5f)
				{
					thisTransform.localPosition += new Vector3(thisCameraTransform.position.x - 
					                                           thisCamera.orthographicSize * thisCamera.aspect 
					                                           - leftTransform.position.x + 
					                                           left.width * left.scale.x * -1 + 0.5f,0,0);
				}
			}
			
			Vector2 scale = center.scale;
			

			scale.x = (rightTransform.localPosition.x - 
			           leftTransform.localPosition.x + 0.03f)/center.width;
			
			center.scale = scale;
			center.ForceUpdateMesh(thisMesh);
		}

		// Falls back to the fixed step when the frame delta is zero, so the timer still advances.
		showTime += Time.deltaTime == 0 ? Time.fixedDeltaTime : Time.deltaTime;
		// Checking isPlaying keeps Hide from restarting the hide animation on every frame while it
		// runs.
		if (needHideTime && showTime >= timeToShow && !hideInter.isPlaying)
		{
			Hide();
		}
	}
}
