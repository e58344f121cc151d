/*
 * Gives button templates display names and colours, and tints a button's background meshes. The
 * extension class maps five templates to custom labels and every other enum value to its own name.
 * PopupButtonColor clones each mesh under back on first use, fills every vertex colour with the
 * chosen colour, reuses those clones on later calls and destroys them with the button.
 */
using UnityEngine;
using System.Collections.Generic;

public static class PopupButtonTamplateExtensions {
	
	static PopupButtonTamplateExtensions(){
		buttonTamplatesNames = new Dictionary<PopupButtonTamplate, string> () {
			{PopupButtonTamplate.TryAgain,	"Try again"},
			{PopupButtonTamplate.TryOn,		"Try on!"},
			{PopupButtonTamplate.BuyIt,		"Buy it!"},
			{PopupButtonTamplate.Sweet,		"Sweet!"},
			{PopupButtonTamplate.UpdateNow,	"Update now!"}
		};
		// Runs after the custom names are added, so ContainsKey keeps them and only the remaining
		// values fall back to ToString.
		inited = Initialize ();
	}

	static Dictionary<PopupButtonTamplate, string> buttonTamplatesNames;
	static bool inited;


	private static bool Initialize(){
		foreach (PopupButtonTamplate buton in System.Enum.GetValues(typeof(PopupButtonTamplate))) {
			if(!buttonTamplatesNames.ContainsKey (buton)){
				buttonTamplatesNames.Add (buton, buton.ToString());
			}
		}
		return true;
	}

	/// <summary>
	/// Every defined template has an entry; a value outside the enum makes the indexer throw
	/// KeyNotFoundException.
	/// </summary>
	public static string Name(this PopupButtonTamplate type){
		return buttonTamplatesNames[type];
	}
	
}
public class PopupButtonColor : PopupButtonAutoClick {
	[SerializeField]
	private bool isStaticColor;

	[SerializeField]
	protected Color staticColor;

	[SerializeField]
	private GameObject back;
	private Mesh[] meshCloneArr = null;

	public Color Color{
		get{
			return staticColor;
		}
		set{
			staticColor = value;
		}
	}

	/// <summary>
	/// Applies the serialized colour at startup only when isStaticColor is set; otherwise the
	/// colour comes from SetConfig.
	/// </summary>
	virtual protected void Awake(){
		if (isStaticColor) {
			SetColor(staticColor);
		}
	}

	public void SetConfig(IPopupButtonConfigColor config){
		base.SetConfig (config);
		SetColor(config.GetColor());
	}

	/// <summary>
	/// Tints per-button clones so the colour does not change the shared mesh used by other buttons.
	/// </summary>
	private void SetColor(Color color){
		staticColor = color;
		if(back == null){
			// With no background an empty array leaves OnDestroy nothing to destroy.
			meshCloneArr = new Mesh[0];
			return;
		}
		MeshFilter[] meshFilters = back.GetComponentsInChildren<MeshFilter>();

		// The cache is sized by the first call's filter count and reused afterwards.
		if(meshCloneArr == null){
			meshCloneArr = new Mesh[meshFilters.Length];
		}
		for (int i = 0, max = meshFilters.Length; i < max; i++) {
			Mesh mesh;
			if(meshCloneArr[i] == null){
				mesh = (Mesh)Object.Instantiate(meshFilters[i].sharedMesh);
			}else{
				mesh = meshCloneArr[i];
			}
			Color32[] colors = new Color32[mesh.vertexCount];
			for (int j = 0, maxJ = colors.Length; j<maxJ; j++) {
				colors[j] = color;
			}
			mesh.colors32 = colors;
			meshFilters[i].mesh = mesh;
			meshCloneArr[i] = mesh;
		}
	}

	void OnDestroy(){
		if(meshCloneArr == null){
			return;
		}
		for (int i = 0, max = meshCloneArr.Length; i < max; i++) {
			Destroy(meshCloneArr[i]);
		}
		meshCloneArr = null;
	}

	/// <summary>
	/// Green for affirmative templates such as Yes, OK and Buy; red for No, Share, Cancel, Skip and
	/// every template not listed.
	/// </summary>
	public static Color32 GetColor(PopupButtonTamplate buttonType){
		switch (buttonType) {
			case PopupButtonTamplate.Yes:
			case PopupButtonTamplate.Next:
			case PopupButtonTamplate.OK:
			case PopupButtonTamplate.TryAgain:
			case PopupButtonTamplate.Sweet:
			case PopupButtonTamplate.Download:
			case PopupButtonTamplate.UpdateNow:
			case PopupButtonTamplate.Reconnect:
			case PopupButtonTamplate.Buy:
				return new Color32 (41, 153, 94, 255); //green
			case PopupButtonTamplate.No:
			case PopupButtonTamplate.Share:
			case PopupButtonTamplate.Cancel:
			case PopupButtonTamplate.Skip:
				return new Color32 (255, 78, 75, 255);	//red
			default:
			{
				return new Color32(255, 78, 75, 255);	//red
			}
		}
		
	}

}
