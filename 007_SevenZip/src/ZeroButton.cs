/*
 * Button registered with BoxButtonListener on Awake. Its click either sets progress on every level
 * of each known pack or deletes all saved prefs, depending on open, and then reloads the current
 * scene. Open1Star applies the same progress loop with the value 1 and no reload.
 */
using UnityEngine;

public class ZeroButton : BoxButton
{
	[SerializeField] private bool open = false;
	
	void Awake() {
		BoxButtonListener.GetInstance().AddButton(this, 1);
	}
	
	public override void Down(){
		
	}
	
	public override void Click(){
		if (open) {
			foreach(Constants.LevelPack levelPack in System.Enum.GetValues( typeof(Constants.LevelPack)))
		    {
		        // The ALL pack gets a single call for level 0 with value 0 instead of a per-level
		        // loop.
		        if(levelPack == Constants.LevelPack.ALL){
		            LevelLoader.Instance.SetLevelProgress(levelPack, 0, 0);
		        }
		        else if (LevelPackManager.Instance[levelPack] != null) {
		            // Packs that LevelPackManager returns null for are skipped; every other pack
		            // gets value 3 for each of its LevelsCount levels.
		            for(int i = 0; i < LevelPackManager.Instance[levelPack].LevelsCount; i++) {
		                LevelLoader.Instance.SetLevelProgress(levelPack, i, 3);
		            }
		        }
		    }
		} else {
			PlayerPrefsWrapper.DeleteAll();
		}
	    
	    // Runs after either branch, reloading the scene that is currently loaded.
	    Application.LoadLevel(Application.loadedLevelName);
	}
	
	/// <summary>
	/// Static, so it can run without a ZeroButton instance; the same ALL-pack and null-pack rules
	/// as Click apply.
	/// </summary>
	public static void Open1Star() {
		foreach(Constants.LevelPack levelPack in System.Enum.GetValues( typeof(Constants.LevelPack)))
	    {
	        if(levelPack == Constants.LevelPack.ALL){
	            LevelLoader.Instance.SetLevelProgress(levelPack, 0, 0);
	        }
	        else if (LevelPackManager.Instance[levelPack] != null) {
	            for(int i = 0; i < LevelPackManager.Instance[levelPack].LevelsCount; i++) {
	                LevelLoader.Instance.SetLevelProgress(levelPack, i, 1);
	            }
	        }
	    }
	}
	
	public override void Out(){
		
	}
}
