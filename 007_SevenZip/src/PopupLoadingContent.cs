/*
 * Runs a loading popup whose progress and status come from the onUpdateContent delegate on each
 * Process call. Awake collects children named ray_normal_N and dash_N and sorts them by N. It
 * gives each ray its own highlight overlay mesh and builds two dash meshes in inactive and active
 * colours, which OnDestroy frees. Process clamps progress to 0..1 and eases a smoothed value
 * toward it, which lights the dashes, sets the percent, moves and shrinks icar and flaps its
 * wings, while a highlight walks across the rays. Only bCancel takes input, by the same press and
 * release handling as the other popups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupLoadingContent : PopupDeprecated
{
	public delegate void OnUpdateContent(ref string status, ref float progress);

	/// <summary>
	/// Pairs a child with the number from its name; for rays the mesh filter belongs to the
	/// highlight overlay made for that ray, not to the ray itself.
	/// </summary>
	private class TransformWithIndex
	{
		public Transform obj;

		public int index;

		public MeshFilter meshFilter;
	}

	private const string SOUND_CLICK = "Button";

	[SerializeField]
	private PopupButtonText bCancel;

	[SerializeField]
	private TextRenderer statusText;

	[SerializeField]
	private TextRenderer percentText;

	[SerializeField]
	private Transform icar;

	[SerializeField]
	private Transform wingLeft;

	[SerializeField]
	private Transform wingRight;

	[SerializeField]
	private Transform rayHighlighted;

	[SerializeField]
	private float highlightWalkDelay = 0.1f;

	private float highlightWalkDelayCurrent;

	private List<TransformWithIndex> dashs = new List<TransformWithIndex>();

	private List<TransformWithIndex> rays = new List<TransformWithIndex>();

	private float buttonOkStartOffset;

	private int buttonsCount;

	private int highlightRayIndex;

	private Vector3 originalIcarPosition = Vector3.zero;

	private float originalAngleLeftWing;

	private float originalAngleRightWing;

	private float currentAngleWing;

	[SerializeField]
	private float maxLimitAngleWing = 45f;

	[SerializeField]
	private float minLimitAngleWing = -45f;

	[SerializeField]
	private float speedAngleWing = 5f;

	private float signAngleWing = 1f;

	private float distanceFromIcarToSunCenter;

	[SerializeField]
	private float progressPercentValue;

	private float smoothPercentValue;

	private Mesh activeDashMesh;

	private Mesh inactiveDashMesh;

	private List<Mesh> meshCollector = new List<Mesh>();

	private PopupButtonText clickedButton;

	private bool clickAfterShow;

	public OnUpdateContent onUpdateContent;

	/// <summary>
	/// -2 means the click sound folder index has not been looked up yet; it is fetched once and
	/// shared by all instances of this class.
	/// </summary>
	private static int clickIndex = -2;

	public override bool CanEscape()
	{
		return true;
	}

	private void Awake()
	{
		Vector3 position = bCancel.transform.position;
		buttonOkStartOffset = position.x;
		progressPercentValue = 0f;
		Transform[] componentsInChildren = GetComponentsInChildren<Transform>(true);
		foreach (Transform transform in componentsInChildren)
		{
			// Names are checked for ray_normal first, so a child matching both patterns counts as
			// a ray. The number is what remains after removing the prefix, e.g. ray_normal_3 gives
			// 3; anything that fails to parse is skipped.
			if (transform.name.Contains("ray_normal"))
			{
				int result = -1;
				if (!int.TryParse(transform.name.Replace("ray_normal_", string.Empty), out result))
				{
					Debug.LogWarning("Bad ray_normal name format. Need 'ray_normal_index'. Skip.");
					continue;
				}
				// Each ray gets a clone of rayHighlighted as a child, offset by -0.01 in local z.
				Transform transform2 = UnityEngine.Object.Instantiate(rayHighlighted) as Transform;
				transform2.parent = transform;
				transform2.localPosition = new Vector3(0f, 0f, -0.01f);
				transform2.localRotation = Quaternion.identity;
				MeshFilter component = transform2.gameObject.GetComponent<MeshFilter>();
				rays.Add(new TransformWithIndex
				{
					obj = transform,
					index = result,
					meshFilter = component
				});
				// The overlay's shared mesh is replaced by a private copy, so later alpha changes
				// affect only this ray and not the template's mesh. Copies start at alpha 0.7 and
				// are kept in meshCollector for OnDestroy.
				Mesh mesh = new Mesh();
				mesh.vertices = (Vector3[])component.sharedMesh.vertices.Clone();
				mesh.triangles = (int[])component.sharedMesh.triangles.Clone();
				mesh.uv = (Vector2[])component.sharedMesh.uv.Clone();
				Color[] colors = (Color[])component.sharedMesh.colors.Clone();
				for (int j = 0; j < colors.Length; j++)
				{
					colors[j].a = 0.7f;
				}
				mesh.colors = colors;
				mesh.RecalculateBounds();
				component.sharedMesh = mesh;
				meshCollector.Add(mesh);
			}
			else
			{
				if (!transform.name.Contains("dash"))
				{
					continue;
				}
				int result2 = -1;
				if (int.TryParse(transform.name.Replace("dash_", string.Empty), out result2))
				{
					MeshFilter component2 = transform.GetComponent<MeshFilter>();
					dashs.Add(new TransformWithIndex
					{
						obj = transform,
						index = result2,
						meshFilter = component2
					});
					// Both dash meshes are built once, from the first dash that has a mesh, and
					// are then shared by every dash; they differ only in their fully opaque vertex
					// colour.
					if (component2 != null && activeDashMesh == null && inactiveDashMesh == null && component2.sharedMesh != null)
					{
						Color32[] c = null;
						Mesh mesh2 = null;
						mesh2 = new Mesh();
						mesh2.vertices = (Vector3[])component2.sharedMesh.vertices.Clone();
						mesh2.triangles = (int[])component2.sharedMesh.triangles.Clone();
						mesh2.uv = (Vector2[])component2.sharedMesh.uv.Clone();
						c = new Color32[mesh2.vertexCount];
						Color32 c2 = default(Color32);
						c2.r = 187;
						c2.g = 85;
						c2.b = 11;
						c2.a = byte.MaxValue;
						Color32 c3 = c2;
						for (int k = 0; k < c.Length; k++)
						{
							c[k] = c3;
						}
						mesh2.colors32 = c;
						mesh2.RecalculateBounds();
						inactiveDashMesh = mesh2;
						mesh2 = new Mesh();
						mesh2.vertices = (Vector3[])component2.sharedMesh.vertices.Clone();
						mesh2.triangles = (int[])component2.sharedMesh.triangles.Clone();
						mesh2.uv = (Vector2[])component2.sharedMesh.uv.Clone();
						c = new Color32[mesh2.vertexCount];
						c2 = default(Color32);
						c2.r = 90;
						c2.g = 188;
						c2.b = 27;
						c2.a = byte.MaxValue;
						Color32 c4 = c2;
						for (int l = 0; l < c.Length; l++)
						{
							c[l] = c4;
						}
						mesh2.colors32 = c;
						mesh2.RecalculateBounds();
						activeDashMesh = mesh2;
					}
				}
				else
				{
					Debug.LogWarning("Bad dash name format. Need 'dash_index'. Skip.");
				}
			}
		}
		// The template is hidden so that only its clones show.
		rayHighlighted.gameObject.SetActiveRecursively(false);
		// Both lists are ordered by the number in the name, so list position, not child order,
		// drives the highlighting and the dash filling.
		rays.Sort(delegate(TransformWithIndex x, TransformWithIndex y)
		{
			return x.index - y.index;
		});
		dashs.Sort(delegate(TransformWithIndex x, TransformWithIndex y)
		{
			return x.index - y.index;
		});
		originalIcarPosition = icar.localPosition;
		// The last dash after sorting is the target point, so Awake needs at least one dash. The
		// XY distance to it plus 1.3 is how far icar travels along local x at full progress.
		Vector3 vector = icar.position - dashs[dashs.Count - 1].obj.position;
		vector.z = 0f;
		distanceFromIcarToSunCenter = MathUtil.magnitudeFast(vector) + 1.3f;
		originalAngleLeftWing = Quaternion2DHelper.DegreesFromRotation(wingLeft.localRotation);
		originalAngleRightWing = Quaternion2DHelper.DegreesFromRotation(wingRight.localRotation);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		foreach (Mesh item in meshCollector)
		{
			UnityEngine.Object.DestroyImmediate(item);
		}
		// The two dash meshes are not in meshCollector, so they are freed separately.
		UnityEngine.Object.DestroyImmediate(activeDashMesh);
		UnityEngine.Object.DestroyImmediate(inactiveDashMesh);
	}

	public void SetButtons(string[] buttons)
	{
		buttonsCount = 0;
		bCancel.DefaultScale = 1.2f;
		if (buttons == null || buttons.Length < 1)
		{
			bCancel.gameObject.SetActiveRecursively(false);
			return;
		}
		if (buttons.Length > 0)
		{
			bCancel.Text = ((buttons[0] != null) ? buttons[0] : string.Empty);
			buttonsCount++;
		}
		Transform transform = bCancel.transform;
		// buttonsCount is at most 1 here, so x is always 0: the button moves to world x 0 and
		// keeps its y and z.
		float x = ((buttonsCount <= 1) ? 0f : buttonOkStartOffset);
		float y = bCancel.transform.position.y;
		Vector3 position2 = bCancel.transform.position;
		transform.position = new Vector3(x, y, position2.z);
		switch (buttonsCount)
		{
		case 1:
			bCancel.gameObject.SetActiveRecursively(true);
			break;
		}
	}

	public override void Process()
	{
		base.Process();
		// status starts empty on each call, so the delegate must set it every time or the status
		// text is cleared.
		string status = string.Empty;
		if (onUpdateContent != null)
		{
			onUpdateContent(ref status, ref progressPercentValue);
		}
		if (progressPercentValue < 0f)
		{
			progressPercentValue = 0f;
		}
		if (progressPercentValue > 1f)
		{
			progressPercentValue = 1f;
		}
		// The highlight index advances once every highlightWalkDelay of fixed timesteps and wraps
		// back to 0 after the last ray.
		if (highlightWalkDelayCurrent <= 0f)
		{
			highlightRayIndex++;
			highlightWalkDelayCurrent = highlightWalkDelay;
		}
		else
		{
			highlightWalkDelayCurrent -= Time.fixedDeltaTime;
		}
		if (highlightRayIndex >= rays.Count)
		{
			highlightRayIndex = 0;
		}
		for (int i = 0; i < rays.Count; i++)
		{
			TransformWithIndex transformWithIndex = rays[i];
			Color[] colors = transformWithIndex.meshFilter.sharedMesh.colors;
			for (int j = 0; j < colors.Length; j++)
			{
				// The current ray snaps to full alpha and the others lose 10% per call, which
				// leaves a fading trail; after ten calls 0.9^10 is about 0.35.
				if (i == highlightRayIndex)
				{
					colors[j].a = 1f;
				}
				else
				{
					colors[j].a *= 0.9f;
				}
			}
			transformWithIndex.meshFilter.sharedMesh.colors = colors;
		}
		// Eases toward the target by a tenth of the remaining gap on each call; from 0 toward 1 it
		// goes 0.1, 0.19, 0.271.
		smoothPercentValue += (progressPercentValue - smoothPercentValue) * 0.1f;
		// The shown percent is offset by 1 and capped at 100, so a smoothed value of 0 shows 1%
		// and 0.5 shows 51%.
		float num = 100f * smoothPercentValue + 1f;
		if (num > 100f)
		{
			num = 100f;
		}
		// With 20 dashes and num 51, 51*20/100 = 10.2 truncates to 10, plus 1 gives 11, and k <=
		// 11 lights dashes 0 to 11.
		int num2 = (int)(num * (float)dashs.Count / 100f) + 1;
		for (int k = 0; k < dashs.Count; k++)
		{
			if (k <= num2)
			{
				dashs[k].meshFilter.sharedMesh = activeDashMesh;
			}
			else
			{
				dashs[k].meshFilter.sharedMesh = inactiveDashMesh;
			}
		}
		percentText.Text = (int)num + "%";
		statusText.Text = status;
		icar.localPosition = new Vector3(originalIcarPosition.x + distanceFromIcarToSunCenter * smoothPercentValue, originalIcarPosition.y, originalIcarPosition.z);
		float num3 = 0.8f;
		// num4 stays 1 up to a smoothed value of 0.8, then falls linearly to 0 at 1. Doubling and
		// capping at 1 delays the shrinking until 0.9; e.g. 0.95 gives num4 0.25 and scale 0.5.
		float num4 = 1f - MathUtil.Max(smoothPercentValue - num3, 0f) / (1f - num3);
		float num5 = MathUtil.Min(num4 * 2f, 1f);
		icar.localScale = new Vector3(num5, num5, 1f);
		// The wing angle steps by speed times num4 and reverses at the limits, so flapping slows
		// and its amplitude shrinks as num4 falls; the two wings turn in opposite directions.
		currentAngleWing += signAngleWing * speedAngleWing * num4;
		if (currentAngleWing <= minLimitAngleWing)
		{
			signAngleWing = 1f;
		}
		if (currentAngleWing >= maxLimitAngleWing)
		{
			signAngleWing = -1f;
		}
		wingLeft.localRotation = Quaternion2DHelper.RotationWithDegrees(originalAngleLeftWing + currentAngleWing * num4);
		wingRight.localRotation = Quaternion2DHelper.RotationWithDegrees(originalAngleRightWing - currentAngleWing * num4);
		// The animation above runs even without a camera; only the input handling below needs one.
		if (uiCamera == null)
		{
			return;
		}
		Vector3 mousePosWorld = uiCamera.ScreenToWorldPoint(Input.mousePosition);
		// A release over the held button confirms it; with no button held, an outside tap closes
		// the popup only when no button was set, and is otherwise reported to Callback.
		if (clickAfterShow && Input.GetMouseButtonUp(0))
		{
			if (clickedButton != null)
			{
				clickedButton.Up();
				if (clickedButton.IsPointOnButton(mousePosWorld))
				{
					if (clickIndex == -2)
					{
						clickIndex = SoundsManager.Instance.GetFolderIndex(SOUND_CLICK);
					}
					SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceClick, clickIndex, QueueType.NotEnqueueForce);
					UISourcesStorage.Instance.AudioSourceClick.volume = 1f;
					UISourcesStorage.Instance.AudioSourceClick.pitch = 1f;
					clickedButton.Click();
					resultType = ClickType.ON_BUTTON;
					resultInfo = clickedButton.Text;
					PopupManager.HidePopup(Id);
				}
				clickedButton = null;
			}
			else if (PointInPopup(mousePosWorld))
			{
				if (Callback != null)
				{
					Callback(Id, ClickType.IN_POPUP, string.Empty);
				}
			}
			else if (buttonsCount < 1)
			{
				resultType = ClickType.OUT_POPUP;
				resultInfo = string.Empty;
				PopupManager.HidePopup(Id);
			}
			else if (Callback != null)
			{
				Callback(Id, ClickType.OUT_POPUP, string.Empty);
			}
		}
		// A new press is taken only when no button is held and the left button went down this
		// frame; bCancel is the only candidate.
		if (!(clickedButton == null) || !Input.GetMouseButtonDown(0))
		{
			return;
		}
		clickAfterShow = true;
		if (bCancel.gameObject.active && bCancel.IsPointOnButton(mousePosWorld))
		{
			clickedButton = bCancel;
		}
		if (clickedButton != null)
		{
			clickedButton.Down();
		}
	}
}
