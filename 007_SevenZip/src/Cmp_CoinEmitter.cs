/*
 * Drops a coin play object each time the emit point moves far enough from the last drop, while
 * emitting is on and a point is set. The spacing is emitDistanceOverride times a multiplier. The
 * override starts at the serialized emitDistance, can be changed temporarily, and
 * RevertEmitDistance restores it.
 */
using UnityEngine;

public class Cmp_CoinEmitter : ComponentBase {
	
	[SerializeField]
	private float emitDistance;
	
	private float emitDistanceOverride;
	
	private float emitDistanceMultiplyer = 1.0f;
	
	private Vector3 prevEmitPosition;
	
	private Transform emitPoint;
	
	private bool isEmitting;
	
	private void Awake() {
		emitDistanceOverride = emitDistance;
	}
	
	public override void Initialize(bool firstInit) {}
	
	private void Update() {
		if (!isEmitting || emitPoint == null) {
			return;
		}
		
		this.GenerateCoin();
	}
	
	private void GenerateCoin() {
		Vector3 point = emitPoint.position;
		point.z = 0;		//Fixes bug: if just used bg sway, bonus coins missing
		
		// E.g. an override of 2 and a multiplier of 1.5 drop a coin every 3 units of XY travel.
		if (MathUtil.magnitudeFast(point - prevEmitPosition) >= emitDistanceOverride * emitDistanceMultiplyer) {
			PlayObjectStorage.GetInstance().CreatePlayObjectByName("_obstacles/Coin", point, Quaternion.identity, null);
			prevEmitPosition = point;
		}
	}
	
	public void SetEmitDistanceTemporary(float distance) {
		emitDistanceOverride = distance;
	}
	
	/// <summary>
	/// Changes only the base value; the spacing in use changes at the next RevertEmitDistance.
	/// </summary>
	public void SetEmitDistance(float distance) {
		emitDistance = distance;
	}
	
	public void RevertEmitDistance() {
		emitDistanceOverride = emitDistance;
	}
	
	public float GetEmitDistance() {
		return emitDistance;
	}
	
	public void EmitDistanceMultiplyer(float mul) {
		emitDistanceMultiplyer = mul;
	}
	
	public void EmitStart() {
		isEmitting = true;
	}
	
	public void EmitStop() {
		isEmitting = false;
	}
	
	public void SetEmitPoint(Transform emitPnt) {
		emitPoint = emitPnt;
	}
}
