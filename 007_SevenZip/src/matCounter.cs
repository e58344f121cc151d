/*
 * Edit-mode debug helper: setting needMatCh assigns mat to every child MeshRenderer once; setting
 * countScale turns off their shadows, logs non-unit local scales and each distinct shared
 * material, then logs the count. Nullable's implicit bool conversion lets instances be tested
 * directly in conditions.
 */
using UnityEngine;
using System.Collections.Generic;

public class Nullable {
	public static implicit operator bool(Nullable o) {return o != null;}
}

[ExecuteInEditMode]
public class matCounter : MonoBehaviour {

	[SerializeField]
	bool countScale = false;
	[SerializeField]
	bool trChng = false;
	[SerializeField]
	bool fontC = false;
	[SerializeField]
	exBitmapFont fontt = null;
	[SerializeField]
	Material mat = null;
	[SerializeField]
	bool needMatCh = false;
	
	// Update is called once per frame
	void Update () {
		
		if (needMatCh) 
		{
			// Cleared first, so the assignment runs once for each time the flag is set.
			needMatCh = false;
			foreach (MeshRenderer rend in GetComponentsInChildren<MeshRenderer>())
			{
				rend.sharedMaterial = mat;
			}
		}
		
		if (countScale)
		{
			List<Material> lst = new List<Material>();
			foreach (MeshRenderer rend in GetComponentsInChildren<MeshRenderer>())
			{
				if  (rend.castShadows || rend.receiveShadows){
					Debug.Log("SHAD", rend.gameObject);
					rend.castShadows = rend.receiveShadows = false;
				}
				
				// Disabled renderers still have shadows turned off above, but they are not
				// scale-checked or counted.
				if (!rend.enabled) continue;
				
				if (rend.transform.localScale != Vector3.one)
				{
					Debug.Log("TRANSFORM scale = " + rend.transform.localScale, rend.gameObject);
				}
				
				if (rend.sharedMaterial != null && !lst.Contains(rend.sharedMaterial))
				{
					lst.Add(rend.sharedMaterial);
					
					Debug.Log(rend.sharedMaterial.name, rend.gameObject);
				}
			}
			
			Debug.Log("Count = " + lst.Count);
			
			countScale = false;
		}
	}
}
