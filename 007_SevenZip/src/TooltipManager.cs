/*
 * Places a tooltip just beyond the camera's right edge and hides it once it has scrolled past the
 * left edge. As a background layer, it moves by three quarters of each scroll step.
 */
using UnityEngine;

public class TooltipManager : MonoBehaviour, IBackgroundLayer {
	private const float MAX_CAM_SIZE = 8f;
	
	private Camera cam;	
	
	public static TooltipManager Instance {
		get;
		private set;
	}
	
	[SerializeField]
	private Tooltip tooltip;
	
	// Use this for initialization
	void Start () {
		cam = Camera.mainCamera;
	}
	
	void Awake() {
		Instance = this;
	}
	
	public void UpdateLayer(float dx, float px) {
		Vector3 pos = transform.position;
		pos.x += dx * 0.75f;
		
		transform.position = pos;
		
		if(tooltip.Show == false) {
			return;
		}
		
		// The left edge is the camera x minus half the view width, and the tooltip is hidden only
		// when its right edge is two more units past that edge.
		if((cam.transform.position.x - (cam.orthographicSize*cam.aspect)) > (tooltip.transform.position.x + 0.5f*tooltip.Width + 2)) {
			tooltip.Show = false;
		}
	}
	
	public void SetTooltip(string imageName) {
		tooltip.Show = true;
		tooltip.SetSprite(imageName);
		
		float maxCamWidth = 0;
		maxCamWidth = cam.transform.position.x + (cam.orthographicSize*cam.aspect);
		
		Vector3 pos = tooltip.transform.position;
		pos.x = maxCamWidth + (0.5f*tooltip.Width);
		tooltip.transform.position = pos;
	}
}
