/*
 * Provides the back button inside a mission scroll. Click sets the parent scroll to its
 * Description state and shows it. Show and Hide register or unregister the button and switch all
 * of its child sprites.
 */
using UnityEngine;

public class InGameScrollBackButton : BoxButton {

		private inGameScroll scroll;

		public override void Down ()
		{
				transform.localScale = Vector3.one * 1.1f;
		}
	
		public override void Click ()
		{
				scroll.State = MissionScrollState.Description;
				scroll.Show (true);
		}
	
		public override void Out ()
		{
				transform.localScale = Vector3.one;
		}
	
		public void Show ()
		{
				// Hide runs first, so the button is removed from the listener before it is added
				// again.
				Hide ();
				BoxButtonListener.GetInstance ().AddButton (this, 1);
				foreach (exSprite sprite in transform.GetComponentsInChildren<exSprite>())
			{
						sprite.enabled = true;
				}
		}
	
		public void Hide ()
		{
				BoxButtonListener.GetInstance ().RemoveButton (this);
				foreach (exSprite sprite in transform.GetComponentsInChildren<exSprite>())
			{
						sprite.enabled = false;
				}
		}
	
		private void Awake ()
		{
				// The parent must carry an inGameScroll, or Click fails.
				scroll = transform.parent.GetComponent<inGameScroll> ();
		}
}
