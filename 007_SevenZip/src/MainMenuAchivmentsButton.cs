/*
 * Runs the achievements button. It registers with the shared button listener at priority 0 when
 * shown, and swaps between the pushed and normal atlas sprites on Down and Out, rebuilding the
 * mesh each time. Click puts it back to normal and opens the platform plugin's achievements
 * screen. SetScale sizes the icon, its first child and the hit box from one value.
 */
using UnityEngine;

public class MainMenuAchivmentsButton : BoxButton, IMainMenuButton {
	private const string PUSHED = "achievements_pushed";
	private const string NORMAL = "achievements";

	private exSprite sprite;

	public void Show() {
		BoxButtonListener.GetInstance().AddButton(this, 0);
	}
	
	public void Hide() {
		BoxButtonListener.GetInstance().RemoveButton(this);
	}

	public void SetScale(float scale) {
		// The icon is drawn at 90% of the given scale, and its first child at 125% of that. The
		// hit box is twice the child's width and 1.25 times its height, with negative half-size
		// offsets so it is centred.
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

		ElsarexAndroidPlugin.Instance.ShowAchivments();
	}
	
	public override void Out() {
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL), false);
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);

		transform.localScale = Vector3.one;
	}
	
	private void Awake() {
		sprite = transform.GetComponent<exSprite>();

		// Awake moves the button 6 world units up from its scene position.
		transform.position = transform.position + new Vector3(0, 6.0f);
	}

}
