/*
 * Coloured button that also carries a content object, configured through the Config struct, which
 * supplies id, colour and content together.
 */
using UnityEngine;

public class PopupButtonContent : PopupButtonColor {
	
	ContentContainer content;
	
	public void SetConfig(Config config){
		// The cast picks the colour overload; passing config as Config would call this method
		// again.
		SetConfig((IPopupButtonConfigColor)config);
		content = config.GetContent ();
		// Content is parented to the button and centred on its origin.
		content.SetParent (transform);
		content.SetLocalPosition (Vector3.zero);
	}
	
	public struct Config : IPopupButtonConfig, IPopupButtonConfigColor{
		private ContentContainer content;
		private Color color;
		private string id;
		
		
		public Config(PopupButtonTamplate id, Color color, ContentContainer content){
			this.color = color;
			this.content = content;
			// Template ids use the enum name.
			this.id = id.ToString ();
		}
		
		public Config(string id, Color color, ContentContainer content){
			this.color = color;
			this.content = content;
			this.id = id;
		}
		
		public string GetButtonId (){
			return id;
		}
		public Color GetColor (){
			return color;
		}
		public ContentContainer GetContent (){
			return content;
		}
	}
}
