/*
 * Runs a main-menu button that switches itself off in both Awake and Start. It can be shown at
 * normal depth or brought forward, where it registers at a higher listener priority. Down and Out
 * swap between the pushed and normal atlas sprites, and Click only puts the look back.
 */
using UnityEngine;

/// <summary>
/// Main menu fullscreen button.
/// </summary>
public partial class MainMenuFullscreenButton : BoxButton, IMainMenuButton {
	private const string PUSHED = "full_screen_pushed";
	private const string NORMAL = "full_screen";
	private exSprite sprite;

	private float normalZ;

	public void Show() {
		// The parameterless Show from the interface always uses the normal, not-forward placement.
		Show (false);
	}
	
	public void Show(bool forward) {
		// Removing the button before adding it again lets its priority change between 0 and 2
		// without a second registration.
		BoxButtonListener.GetInstance().RemoveButton(this);
		BoxButtonListener.GetInstance().AddButton(this, forward ? 2 : 0);
		Vector3 pos = transform.localPosition;
		// Moving forward subtracts 5 from the z recorded in Awake, so repeated calls never add up.
		pos.z = normalZ + (forward ? -5.0f : 0.0f);
		transform.localPosition = pos;
	}
	
	public void Hide() {
		BoxButtonListener.GetInstance().RemoveButton(this);
	}

	public void SetScale(float scale) {
		// The icon is drawn at 90% of the given scale, and its first child at 125% of that. The
		// hit box is twice the child's width and 1.25 times its height, with negative half-size
		// offsets to centre it.
		scale *= 0.9f;
		Vector2 sc = new Vector2(scale, scale);
		GetComponent<exSprite>().scale = sc;
		transform.GetChild(0).GetComponent<exSprite>().scale = sc * 1.25f;
		
		foreach(exSprite sprtie in transform.GetComponentsInChildren<exSprite>()) {
			sprtie.ForceUpdateMesh(sprtie.transform.GetComponent<MeshFilter>().sharedMesh);
		}
		
		width = transform.GetChild(0).GetComponent<exSprite>().width * scale * 2.0f;
		offset_x = width / -2.0f;
		height = transform.GetChild(0).GetComponent<exSprite>().height * scale * 1.25f;
		offset_y = height / -2.0f;

	}
	public void SetBadgeValue(float f) {

	}
	
	public override void Down() {
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(PUSHED), false);
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
		
		transform.localScale = Vector3.one * 1.1f;
	}
	
	public override void Click() {
		Out();
	}
	
	public override void Out() {
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL), false);
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
		
		transform.localScale = Vector3.one;
	}

	private void Start() {
		// It is switched off again in Start, in case it was switched back on between Awake and
		// Start.
		gameObject.SetActiveRecursively(false);
	}
	private void Awake() {
		sprite = transform.GetComponent<exSprite>();

		// normalZ is read before any forward shift, so it stays the base depth for Show.
		normalZ = transform.localPosition.z;

		gameObject.SetActiveRecursively(false);
	}
}
