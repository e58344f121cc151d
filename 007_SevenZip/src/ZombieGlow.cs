/*
 * A single glow sprite, once shown, moves toward its target by 25 times the frame time each frame
 * and hides on reaching it; Show is ignored while visible.
 */
using UnityEngine;

public class ZombieGlow : MonoBehaviour {
	public static ZombieGlow Instance { get; private set; }
	private exSprite sprite = null;
	private Transform selfTransform = null;
	private Vector3 from = Vector3.zero;
	private Vector3 to = Vector3.zero;
	
	public void Show (Vector3 from, Vector3 to) {
		if (sprite.enabled == true) return;
		sprite.enabled = true;
		this.from = from;
		this.to = to;
		
		selfTransform.position = from;
	}
	
	public void Hide () {
		sprite.enabled = false;
	}

	private void Update () {
		if (sprite.enabled == false) return;
		
		selfTransform.position = MathUtil.MoveTowards(selfTransform.position, to, Time.deltaTime*25);
		
		if (selfTransform.position == to)
			Hide();
	}
	
	void Awake () {
		Instance = this;
		sprite = GetComponent<exSprite>();
		selfTransform = transform;

		// Hidden at start, so Update does nothing until Show.
		Hide();
	}
}
