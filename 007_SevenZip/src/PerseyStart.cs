using UnityEngine;

/// <summary>
/// The start of a run: the hero waits while the location's start scene plays (Hermes' stall, the
/// fall from the sky), and the market may be opened meanwhile. The start's component of the
/// location does the work.
/// </summary>
public class PerseyStart : PlayObject
{
	private PerseyStartComp startComp;

	public override string GetKeyName()
	{
		return "_persey/_persey/StartAnim";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			startComp = GetComponentInChildren<PerseyStartComp>();
		}
		else
		{
			GameInfo.GetInstance().Player = this;
		}
	}

	/// <summary>
	/// False once the start has gone too far for the market, e.g. the hero is already falling in.
	/// </summary>
	public bool CanOpenMarket
	{
		get { return startComp != null && startComp.isCanOpenMarket; }
	}

	public void OpenMarket()
	{
		if (startComp != null)
		{
			startComp.OpenMarket();
		}
	}

	public void CloseMarket()
	{
		if (startComp != null)
		{
			startComp.CloseMarket();
		}
	}
}
