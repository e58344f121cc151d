/*
 * On the first LateUpdate after Initialize, this sets its z to the body visual's z minus 0.09. It
 * then disables itself until the next Initialize.
 */
using UnityEngine;

public class Cmp_StatueVisualHead : ComponentBase {
	
	[SerializeField] Transform bodyVisual;
	
	public override void Initialize (bool firstInit = false)
	{
		this.enabled = true;
	}
	
	void LateUpdate()
	{
		Vector3 curScale = this.transform.position;
		curScale.z = bodyVisual.position.z - 0.09f;
        this.transform.position = curScale;
		this.enabled = false;
	}
}
