/*
 * Plays statue-related sounds through shared sound folders. Folder indices are static and resolved
 * lazily on Initialize, so all instances share one lookup. JumpedStatue combines the record sounds
 * with a centered title and a finish effect.
 */
using UnityEngine;

public class Cmp_StatueSounds : ComponentBase {
	const string REPLIC_PATH= "Hero/Record";
	const string DIE_PATH = "Objects/Statue/Die";
	const string APPLAUSE_PATH = "Applause";
	
	/// <summary>
	/// -2 marks an index not yet looked up. Once resolved, the value is never requested again.
	/// </summary>
	static int replicIndex=-2, applauseIndex=-2, statueDie=-2;
	
	public override void Initialize(bool firstInit = false) {
		if (replicIndex == -2) {
			replicIndex = SoundsManager.Instance.GetFolderIndex(REPLIC_PATH);
		}
		if (applauseIndex == -2) {
			applauseIndex = SoundsManager.Instance.GetFolderIndex(APPLAUSE_PATH);
		}
		if (statueDie == -2) {
			statueDie = SoundsManager.Instance.GetFolderIndex(DIE_PATH);
		}
	}
	
	public void JumpedStatue()
	{
		PlayRecordSounds();
		TittleInfo[] tittle = new TittleInfo[]{new TittleInfo("NEW RECORD!", 0f, 1.5f)};
		// Without a TittleManager the title is skipped, but the finish effect still fires.
		if (TittleManager.Instance != null)
			TittleManager.Instance.ShowText(tittle, TittlePos.Center);
		EffectFinish.Fire();
	}
	
	public void JumpOnTheHead() {
		
	}
	
	public void HitWithStatue() {
		
	}
	
	public void HeadHitWithGround() {
		
	}
	
	public void StatueHitWithGround() {
		
	}
	
	public void StartDie() {
		SoundsPlayer.Instance.PlayFolder(ObjectsSourcesStorage.Instance.AudioSourceStatue, statueDie, QueueType.NotEnqueueForce);
	}
	
	void PlayRecordSounds() {
		// Applause is forced on the objects' applause source. The hero's line is queued first on
		// the player's replic source, so the two play on separate sources.
		SoundsPlayer.Instance.PlayFolder(ObjectsSourcesStorage.Instance.AudioSourceApplause, applauseIndex, QueueType.NotEnqueueForce);
		SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, replicIndex, QueueType.EnqueueFirst);
	}
}
