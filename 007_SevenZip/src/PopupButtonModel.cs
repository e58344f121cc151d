/*
 * Model-animated button that stays inactive until its show animation fires the activation event,
 * so clicks are ignored while it appears.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupButtonModel : PopupButtonContent, IAnimEventListener {

	private const string ANIM_SHOW = "show";
	private const string EVENT_ACTIVATION = "activation";
	
	[SerializeField]
	private ModelSheme model;

	private static Dictionary<string, int> fm;


	override protected void Awake(){
		base.Awake ();
		// Registers for the activation event of the show clip, which Show starts.
		model.AddEvent(EVENT_ACTIVATION, ANIM_SHOW, (IAnimEventListener)this);
	}

	public void Show(){
		model.Play (ANIM_SHOW);
	}

	/// <summary>
	/// Only activation is handled; other events are ignored.
	/// </summary>
	public void AnimEvent(string eventName, ModelSheme mdScheme){
		switch (eventName) {
			case EVENT_ACTIVATION:
				IsActive = true;
				break;
		}
	}

	public void AnimCycleEvent(string animName,ModelSheme mdScheme){}
}
