/*
 * Drives a display model that plays the run animation by default. SetHelmet swaps the helmet
 * outfit and plays a jump, and because Start registers for the jump cycle event, the model returns
 * to running when a jump cycle completes.
 */
using UnityEngine;

public class PerseyManikin : MonoBehaviour, IAnimEventListener
{
	public const string ANIM_NAME_RUN = "run";
	public const string ANIM_NAME_JUMP = "jump";

	[SerializeField]
	private ModelSheme manikinModel = null;

	[SerializeField]
	private OutfitLinker outfitHelmetLinker;

	[SerializeField]
	private OutfitItem item;

 	void Start()
	{
		manikinModel.AddCycleEvent( ANIM_NAME_JUMP, this );
		manikinModel.Play( ANIM_NAME_RUN );
	}

	public void SetHelmet( OutfitItem item )
	{
		outfitHelmetLinker.SetOutfitInstance(item);
		manikinModel.Play( ANIM_NAME_JUMP );
	}

	public void PlayAnimation( string animationName )
	{
		manikinModel.PlayIfAnimationExist( animationName );
	}
	
	public void SetShader( Shader shader )
	{
		manikinModel.SetShader( shader );
	}

	public void AnimEvent( string eventName, ModelSheme mdScheme )
	{
	}

	/// <summary>
	/// Only the jump cycle is handled, and other animation names are ignored.
	/// </summary>
	public void AnimCycleEvent( string animName, ModelSheme mdScheme )
	{
		switch( animName )
		{
		case ANIM_NAME_JUMP :
			manikinModel.Play( ANIM_NAME_RUN );
			break;
		}
	}
}
