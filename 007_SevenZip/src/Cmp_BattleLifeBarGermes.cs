/*
 * Extends the life bar so that, each time Steady is handled, the blueEye_1 and blueEye_ctrl nodes
 * are turned off whenever MarketVisualModel.IsDiscont is false.
 */
using UnityEngine;

public class Cmp_BattleLifeBarGermes : Cmp_BattleLifeBar
{
	/// <summary>
	/// Found with FindNode on first use and cached afterwards; the field stays null if the node
	/// does not exist.
	/// </summary>
	private GameObject blueEye_1;
	private GameObject blueEye_ctrl;
	
	#region IBattleGermesListener implementation

	public override void BattleGermesEvent (Cmp_BattleGermesGame.BattleEvent battleEvent, object data)
	{
		// The base runs first because its Steady branch reactivates the whole bar recursively, and
		// that would undo the hiding.
		base.BattleGermesEvent(battleEvent, data);
		switch(battleEvent)
		{
			case Cmp_BattleGermesGame.BattleEvent.Steady:
				UpdateBlueEyes();
				break;
		}
	}
	
	#endregion
	
	#region
	
	private void UpdateBlueEyes()
	{
		if(!MarketVisualModel.IsDiscont)
		{
			Debug.Log("BLUE EYES FOR LIFEBAR");
			if(blueEye_1 == null)
			{
				Transform trans = m_lifeBar.FindNode("blueEye_1");
				
				if(trans != null)
				{
					blueEye_1 = trans.gameObject;
					Debug.Log("BLUE EYES FOR blueEye_1", blueEye_1);
				}
			}
			
			if(blueEye_1 != null)
			{
				blueEye_1.SetActiveRecursively(false);
			}
			
			if(blueEye_ctrl == null)
			{
				Transform trans = m_lifeBar.FindNode("blueEye_ctrl");
				
				if(trans != null)
				{
					blueEye_ctrl = trans.gameObject;
					Debug.Log("BLUE EYES FOR blueEye_ctrl", blueEye_ctrl);
				}
			}
			
			if(blueEye_ctrl != null)
			{
				blueEye_ctrl.SetActiveRecursively(false);
			}
		}
	}
	
	#endregion
}
