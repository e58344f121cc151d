/// <summary>
/// Check passes once the run reaches the inherited value and elapsed game milliseconds reach time.
/// </summary>
public class SateChekerMeterTime : AStateChecker {
	private long time;
	public SateChekerMeterTime(int ID, float meter, long time) : base(ID, meter) {
		this.time = time;
	}
	public override bool Check() {
		return value <= GameInfo.GetInstance().GetRun() && !(time > TimeCounter.Instance.GameMilliseconds);
	}
}
