/*
 * Pairs the skip and resurrect buttons. ShowMenu shows both, and HideMenu hides both. Unless skip
 * is set, HideMenu also starts a coroutine that hides the market after one second and shows the
 * pause button again if it exists.
 */
using System.Collections;
using UnityEngine;

public class SaveMeMenu : MonoBehaviour {
	private static SaveMeMenu instance;



	public static SaveMeMenu GetInstance() {
		return instance;
	}

	private void Awake() {
		instance = this;
	}

	public void ShowMenu() {
		SkipButton.GetInstance().Show();
		SaveMeButton.GetInstance().Show();
	}
	
	public void HideMenu(bool skip = false) {
		SkipButton.GetInstance().Hide();
		SaveMeButton.GetInstance().Hide();
		
		if( !skip ) {
			StartCoroutine( WaitForMarket() );
		}
	}
	
	private IEnumerator WaitForMarket() {
		yield return new WaitForSeconds(1f);
		MarketPlace.Instance.Hide();
		if(InGamePauseButton.GetInstance()) {
			InGamePauseButton.GetInstance().Show();
		}
	}
}
