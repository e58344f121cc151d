/*
 * Keeps one shared text log that Print appends to, tagging obj in brackets, and trims; each
 * LateUpdate shows it in this object's guiText in black.
 */
using UnityEngine;

public class Console : MonoBehaviour
{ 
	static string output = string.Empty;

	public static void Print(string text, string obj = ""){
		if (text == null || text == string.Empty)
			return;
		output += (output != string.Empty ?  "\n" : string.Empty) + text + (obj != string.Empty ? " - [" + obj + "]" : string.Empty);

		int lineCount = 1; 
		int offsetIndex = 0;
		//maximum height prints = 51 lines on /84x48/ LCD (96dpi)
		int maxLines = Mathf.RoundToInt (51 * (Screen.height / 768f)); 
		for( int i= output.Length-1; i >= 0; i--) {
			if(output[i] == '\n'){
				lineCount ++;
				if(lineCount >= maxLines){
					offsetIndex = i;
					break;
				}
			}
		}
		if(offsetIndex > 0){
			output = output.Substring(offsetIndex);
		}
	}

	public static void Clear(){
		output = string.Empty;
	}
	
	void LateUpdate () { 
		guiText.material.color = Color.black;
		guiText.text = output;
	}
}
