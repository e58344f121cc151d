/*
 * Statue visual that adds nothing beyond the shared visual base initialization.
 */
using UnityEngine;

public class Cmp_StatueVisual : Cmp_VisualBase {
	
	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		
	}
}
