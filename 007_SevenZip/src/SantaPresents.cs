/*
 * Drops this sprite from a start point toward a down point over five seconds, both shifted two
 * units right. As it falls, each present is shown in turn with a random rotation, and then
 * everything is hidden. Show resets and starts the fall; Hide disables all child sprites and stops
 * Update. The last started instance is reachable through Instance.
 */
using UnityEngine;

public class SantaPresents : MonoBehaviour {
	
	[SerializeField]
	private Transform startPos;
	[SerializeField]
	private Transform downPos;
	
	[SerializeField]
	private Transform[] presents;
	
	SantaPresentsState state;
	float time;
	
	private exSprite selfSprite;
	private exSprite SelfSprite {
		get {
			if(selfSprite == null) {
				selfSprite = GetComponent<exSprite>();
			}
			return selfSprite;
		}
	}
	
	Transform selfTransform;
	private Transform SelfTransform {
		get {
			if(selfTransform == null) {
				selfTransform = transform;
			}
			return selfTransform;
		}
	}
	
	public static SantaPresents Instance {
		get;
		private set;
	}
	
	public void Show() {
		Hide();
		SelfTransform.position = startPos.position;
		SelfSprite.enabled = true;
		time = 0.0f;
		state = SantaPresentsState.Fall;
	}
	
	public void Hide() {
		SetVisible(false);
		state = SantaPresentsState.Hide;
	}
	
	private void SetVisible(bool visible) {
		exSprite[] sprites = GetComponentsInChildren<exSprite>();
		foreach(exSprite sprite in sprites) {
			sprite.enabled = visible;
		}
	}
	
	// Use this for initialization
	void Start () {
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(state == SantaPresentsState.Hide) {
			return;
		}
		// lerpValue runs from 0 to 1 over five seconds, and the position is clamped at the down
		// point once it reaches 1.
		float lerpValue = time / 5.0f;
		SelfTransform.position = MathUtil.Lerp(startPos.position + new Vector3(2,0,0), downPos.position + new Vector3(2,0,0), MathUtil.Min(1.0f, lerpValue));
		time += Time.deltaTime;
		if(lerpValue >= 0.2f) {
			for(int i=0;i<presents.Length;i++) {
				// Present i appears once lerpValue reaches 0.2*(i+1); for example, index 2 appears
				// at 0.6, three seconds after Show.
				if(lerpValue < (i*0.2f + 0.2f)) {
					break;
				}
				exSprite presentSprite = presents[i].GetComponent<exSprite>();
				// Only a still-hidden present gets a new random rotation, so the rotation is set
				// once per appearance.
				if(presentSprite.enabled == false) {
					presents[i].rotation = Quaternion2DHelper.RotationWithDegrees(Random.Range(0, 360f));
					presentSprite.enabled = true;
				}
			}
		}
		if(lerpValue >= 1.0f) {
			Hide();
		}
	}
}
