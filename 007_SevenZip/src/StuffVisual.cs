/*
 * Draws an IMGUI debug panel for the one Stuff given to Set, listing each field on its own
 * 25-pixel row from (x, y). A Buy button appears under the same limit check Purchase uses, and a
 * Use button consumes one item while count is above zero. The results of Purchase and Reduce are
 * ignored; the labels show any change on the next OnGUI call.
 */
using UnityEngine;
using GameStore;

public class StuffVisual : MonoBehaviour {

	#region Const

	private const float HEIGHT = 25;
	private const float LENGTH = 200;

	#endregion

	#region Field

	private Stuff stuff = null;
	
	private float x;
	
	private float y;

	#endregion

	public void Set(Stuff stuff, float x, float y)
	{
		this.stuff = stuff;
		this.x = x;
		this.y = y;
	}

	void OnGUI()
	{
		if(stuff != null)
		{
			float xt = x;
			float yt = y;
			
			GUI.Label( new Rect(xt, yt, LENGTH, HEIGHT), "id:" + stuff.GetID() );
			yt += HEIGHT;
			
			GUI.Label( new Rect(xt, yt, LENGTH, HEIGHT), "aid:" + stuff.GetAppId() );
			yt += HEIGHT;
			
			GUI.Label( new Rect(xt, yt, LENGTH, HEIGHT), "name:" + stuff.GetName() );
			yt += HEIGHT;
			
			GUI.Label( new Rect(xt, yt, LENGTH, HEIGHT), "price:" + stuff.GetPrice() );
			yt += HEIGHT;
			
			GUI.Label( new Rect(xt, yt, LENGTH, HEIGHT), "gold:" + stuff.GetGold() );
			yt += HEIGHT;
			
			GUI.Label( new Rect(xt, yt, LENGTH, HEIGHT), "count:" + stuff.GetCount() );
			yt += HEIGHT;
			
			GUI.Label( new Rect(xt, yt, LENGTH, HEIGHT), "maxCount:" + stuff.GetMaxCount() );
			yt += HEIGHT;
			
			if( (stuff.GetCount() < stuff.GetMaxCount()) || (stuff.GetMaxCount() <= 0) )
			{
				if( GUI.Button( new Rect(xt, yt, 100, HEIGHT), "Buy" ) )
				{
					stuff.Purchase();
				}
				
				// yt advances only when Buy is drawn, so Use moves up into its row once the limit
				// is reached.
				yt += HEIGHT;
			}
			
			if( stuff.GetCount() > 0)
			{
				if( GUI.Button( new Rect(xt, yt, 100, HEIGHT), "Use" ) )
				{
					stuff.Reduce(1);
				}
			}			
		}
	}
}
