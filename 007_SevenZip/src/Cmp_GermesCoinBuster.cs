/*
 * On each SheepHit from Cmp_GermesControl, awards the multiplied coin amount to stats and to the
 * game's coin total, and emits that many coin particles one unit behind this object.
 */
using UnityEngine;

public class Cmp_GermesCoinBuster : ComponentBase, IGermesListener {
	
	[SerializeField]
	private ParticleSystem coinEffect;
	
	[SerializeField]
	private int coinNumber;
	
	private int coinNumberMultiplied;
	
	public override void Initialize(bool firstInit) {
		if (firstInit) {
			Cmp_GermesControl.AddListener(this);
		}
		
		// Recomputed on every Initialize, not only the first.
		coinNumberMultiplied = Germes.CalculateMultipliedCoin(coinNumber);
	}
	
	public void GermesEvent(GermesState germesState, object obj) {
		
		switch(germesState) {
			
		case GermesState.SheepHit:
			
			Germes.AddCoinToStat(coinNumberMultiplied);
			
			ParticleEffectManager.EmitParticle(coinEffect, coinNumberMultiplied, this.transform.position + new Vector3(0, 0, 1));
	
	        GameInfo.GetInstance().AddCoin(coinNumberMultiplied);
	
			break;
		}
		
	}
	
}
