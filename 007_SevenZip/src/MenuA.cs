/*
 * Debug IMGUI screen whose Save and Load buttons call the Game_iCloudManager singleton. Each
 * attempt and its outcome are written to the console and appended to a log string. The log is
 * shown in a text area to the right of the buttons.
 */
using UnityEngine;

public class MenuA : MonoBehaviour
{
	float width;
	float height;
	
	string log = string.Empty;
	
	Vector2 scrollViewVector = Vector2.zero;
	
	void Start () {
		// Screen size is read once here, so later resolution changes do not resize the log area.
		width = Camera.mainCamera.pixelWidth;
		height = Camera.mainCamera.pixelHeight;
	}
	
	void OnGUI() {
		if (GUI.Button (new Rect (25,25,200,50), "Save")) {
			string message = "Try to save";
			Debug.Log(message);
			
			log+=(message+"\n");
			
			// Any false result from SaveState is reported as iCloud being unavailable, and
			// LoadState below is handled the same way.
			if(Game_iCloudManager.GetInstance().SaveState()) {
				message = "saved";
				Debug.Log(message);
				
				log+=(message+"\n");
			} else {
				message = "iCloud is not available";
				Debug.Log(message);
				
				log+=(message+"\n");
			}
		}
		
		if (GUI.Button (new Rect (25,75,200,50), "Load")) {
			string message = "Try to load";
			Debug.Log(message);
			
			log+=(message+"\n");
			
			if(Game_iCloudManager.GetInstance().LoadState()) {
				message = "loaded";
				Debug.Log(message);
				
				log+=(message+"\n");
			} else {
				message = "iCloud is not available";
				Debug.Log(message);
				
				log+=(message+"\n");
			}
		}
		
		// Starts at x=250 and is width-275 pixels wide, so a 1024-pixel screen gives a 749-pixel
		// area; the content rect has the same size as the viewport.
		Rect TxtRect = new Rect(250, 25, width-200-75, height-50); //On GUI
        Rect ScrollRect = new Rect(0,0,width-200-75, height-50);
        
        scrollViewVector = GUI.BeginScrollView(TxtRect, scrollViewVector, ScrollRect);
        GUI.TextArea(ScrollRect, log);
		GUI.EndScrollView();
	}
}
