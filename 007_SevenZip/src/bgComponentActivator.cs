/*
 * On initialization, keeps the object active only when its type matches the current background.
 */
using UnityEngine;

public class bgComponentActivator : Cmp_VisualBase {

	public BackgroundType type;
	public override void Initialize (bool firstInit)
	{
		base.Initialize (firstInit);
		gameObject.SetActiveRecursively(type == BackgroundController.Instance.CurrentBG);
	}
}
