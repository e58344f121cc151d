using UnityEngine;

/// <summary>
/// Draws the outfit store only after the main thread reports a level start, so nothing shows on
/// menus.
/// </summary>
public class OutfitGUIMarket : MonoBehaviour, IMainThread {
	
	private bool isStarted = false;

	void Awake () {
		// Renames the object to the type name, e.g. "OutfitGUIMarket", so it can be found by name.
		this.name = this.GetType().ToString();
	}
	
	// Use this for initialization
	void Start () {
		MainThread.GetInstance().AddListener(this);
	}
	
	// Update is called once per frame
	void Update () {
	}

	// Use this for drawing GUI component.
	void OnGUI()
	{
		// OnGUI runs before LevelStart too; this gate keeps the store hidden until then.
		if (!isStarted) { return; }
		// Main method for drawing GUI.
		OutfitGUI.Draw();
	}
	
	public void LevelStart ()
	{
		isStarted = true;
	}
	
	public void LevelEnd ()
	{
	}
	
	public void PlayerDeath ()
	{
	}
	
	public void PlayerFinish ()
	{
	}
	
	public void PlayerDeathStart ()
	{
	}
}
