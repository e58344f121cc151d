/*
 * Builds one market cell for an upgradable power-up, showing its icon, a progress bar split into
 * one chunk per upgrade step, and an optional sale badge while more upgrades remain. The
 * constructor lays out the icon and the bar, then sets the idle state. Earn charges coins, applies
 * the upgrade, refreshes the chunks and starts a pulse that Update plays each frame. SetState,
 * SetJustState and CanBuy read the power-up's current level to pick the cell's look, price and
 * buyability.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarketGUI_Cell_Upgrade : MarketCell
{
	private int chunksCount = 5;
	private FM2_Icon icon;
	private Mesh chunkMesh;
	private Mesh chunkDisabledMesh;
	private Mesh progressBarMesh;
	private int chunksEnabled;
	private List<MeshFilter> chunksMF = new List<MeshFilter>();
	private GameObject progressBarGO;
	private Transform badgeSale;

	public MarketGUI_Cell_Upgrade (int coloumn, int row, FM2_Icon icon, Mesh progressBarMesh)
	: base (coloumn, row)
	{
		this.icon = icon;
		icon.name += " (icon)";

		Bounds iconBounds = icon.GetComponent<MeshFilter>().sharedMesh.bounds;

		// Puts the bottom of the icon's bounds at y = 1.55 whatever its pivot; for example, size.y
		// 1 and center.y 0.2 give an offset of 1.85, so the bottom lands at 1.85 + 0.2 - 0.5 =
		// 1.55.
		AddItem (icon.gameObject,
			new Vector3 (0f, 1.55f + (iconBounds.size.y * 0.5f - iconBounds.center.y), 0f));

		MakeProgressBar (progressBarMesh);

		// The badge is created only if an upgrade is still available when the cell is built;
		// SetState and Earn later destroy it once the power-up is maxed.
		if (icon.PowerUp.CanUpgrade)
		{
			badgeSale = (Transform) GameObject.Instantiate( MarketVisualModel.Instance.BadgeIconSalePrefab);

			badgeSale.parent = this.icon.transform.parent;
			badgeSale.localPosition = new Vector3(0, 0.02f, -0.3f);
			badgeSale.localScale = Vector3.one;
		}
		else
		{
			badgeSale = null;
		}

		SetState (false);
		SetItemActionState (MarketCellItemActionStates.Hidden);
	}

	public bool CanUpgrade {
		get {
			// With no icon this reports true, so a page-wide "all maxed" check treats such a cell
			// as still upgradable.
			return icon == null ? true : icon.PowerUp.CanUpgrade;
		}
	}

	public bool Upgraded {
		get {
			return icon == null ? false : icon.PowerUp.CurrentUpgradeIndex > 0;
		}
	}

	private const float progressBarAnimSpeed_const = 5;
	private AnimationCurve progressBarCurve;
	private float progressBarAnimTime = 0;
	private bool progressBarAnimation = false;
	private float progressBarAnimSpeed = 1;
	/// <summary>
	/// The scale is taken from the curve before time advances. At speed 1, time gains 5 ×
	/// smoothDeltaTime per frame, so a pulse lasts about 0.2 s. A speed of -3 (set by Earn during a
	/// running pulse) rewinds at 15 per second until time drops below 0, then resets to forward
	/// speed and plays the pulse again.
	/// </summary>
	private void AnimateProgressBar()
	{
		if (!progressBarAnimation)
			return;
		float scale = 1f + 0.2f * (progressBarCurve.Evaluate (progressBarAnimTime));
		progressBarAnimTime += Time.smoothDeltaTime * progressBarAnimSpeed * progressBarAnimSpeed_const;
		if (progressBarAnimTime < 0)
		{
			progressBarAnimTime = 0;
			progressBarAnimSpeed = 1;
		}
		progressBarGO.transform.localScale = new Vector3 (scale, scale, 1);
		if (progressBarAnimTime >= 1)
		{
			progressBarAnimation = false;
		}
	}

	/// <summary>
	/// Uses the icon's material, so icon must be assigned before the first call, as the constructor
	/// does.
	/// </summary>
	private GameObject AddSprite (string name, Mesh mesh)
	{
		GameObject go = new GameObject (name);

		MeshFilter mf = go.AddComponent<MeshFilter> ();
		mf.sharedMesh = mesh;

		MeshRenderer mr = go.AddComponent<MeshRenderer> ();
		mr.castShadows = false;
		mr.receiveShadows = false;
		mr.sharedMaterial = icon.renderer.sharedMaterial;

		return go;
	}

	private void MakeProgressBar (Mesh progressBarMesh)
	{
		this.progressBarMesh = progressBarMesh;
		progressBarCurve = MarketVisualModel.Instance.ProgressBarCurve;
		// One chunk per upgrade step beyond the base level, replacing the field's default of 5;
		// chunks below the current upgrade index use the enabled mesh.
		chunksCount = icon.PowerUp.UpgradesCount - 1;
		chunksEnabled = icon.PowerUp.CurrentUpgradeIndex;

		chunkMesh = MarketGUI_UpgradeChunk.MakeMesh (MarketVisualModel.Instance.ProgressBarChunkMesh, progressBarMesh, 0.17f, 0.05f, chunksCount);
		chunkDisabledMesh = MarketGUI_UpgradeChunk.MakeMesh (MarketVisualModel.Instance.ProgressBarChunkDisabledMesh, progressBarMesh, 0.17f, 0.05f, chunksCount);

		AddItem (progressBarGO = AddSprite ("upgrade_progress", progressBarMesh), new Vector3 (0, 1.32f, -1f));

		Bounds barBounds = progressBarMesh.bounds;
		// A 0.05 margin is kept at each end. For example, a bar 2.1 wide with 4 chunks gives a
		// chunk width of 0.5 and chunk centres at -0.75, -0.25, 0.25 and 0.75.
		float barWidth = (barBounds.size.x - 0.1f) / chunksCount;

		for (int i = 0; i < chunksCount; i++)
		{
			float globalPosition = i * barWidth + barWidth * 0.5f + 0.05f;
			Transform t = AddSprite ("chunk #" + (i+1), i < chunksEnabled ? chunkMesh : chunkDisabledMesh).transform;
			t.parent = progressBarGO.transform;
			t.localPosition = new Vector3 (globalPosition - barBounds.size.x * 0.5f, 0, -0.001f);
			// The list index matches the chunk index, which UpdateProgressBar relies on to swap
			// meshes.
			chunksMF.Add (t.GetComponent<MeshFilter>());
		}
	}

	/// <summary>
	/// Swaps shared meshes in place rather than rebuilding chunk objects.
	/// </summary>
	public void UpdateProgressBar ()
	{
		chunksEnabled = icon.PowerUp.CurrentUpgradeIndex;
		for (int i = 0; i < chunksCount; i++)
		{
			chunksMF[i].sharedMesh = i < chunksEnabled ? chunkMesh : chunkDisabledMesh;
		}
	}

	public override bool Earn()
	{
		if (icon.PowerUp.CanUpgrade)
		{
			// The stat session opens before the coin check, and both the success and shortfall
			// branches close it.
			MarketStat.Start();
			MarketStat.Add ("upgrade_name", icon.PowerUp.DisplayName);
			MarketStat.Add ("upgrade_level", icon.PowerUp.CurrentUpgradeIndex + 1);
			MarketStat.Add ("cost_in_coins", icon.PowerUp.Cost);

			// The price charged is the next upgrade's cost.
			int cost = icon.PowerUp.GetNextUpgrade<FM2_UpgradeBase> ().Cost;
			int coinsCount = GameInfo.TotalCoin;

			if (coinsCount >= cost)
			{
				GameInfo.TotalCoin = coinsCount - cost;
				MarketPlace.Instance.SetCoin (-cost, true);
				icon.PowerUp.DoTheUpgrade ();
				// CurrentUpgradeIndex has already advanced here, so the event names carry the new
				// level.
				FlurryManager.SendFirstBuy(icon.PowerUp.DisplayName + "_" + icon.PowerUp.CurrentUpgradeIndex);
				Flurry.Send ("purchase_powerup_" + icon.PowerUp.DisplayName + "_" + icon.PowerUp.CurrentUpgradeIndex, null);

				if (!icon.PowerUp.CanUpgrade && badgeSale != null)
				{
					GameObject.Destroy(badgeSale.gameObject);
				}

				MarketGUI_Sounds.Instance.BuyButtonPressed (MarketGUI_Sounds.BuyButtonAction.Upgrade);
				UpdateProgressBar ();

				// animate progress bar
				if (progressBarAnimation)
				{
					progressBarAnimSpeed = -3;
				}
				else
				{
					progressBarAnimation = true;
					progressBarAnimTime = 0;
					progressBarAnimSpeed = 1;
				}

				SetItemInfo ();

				MarketStat.Add ("was_cancelled", false);
				MarketStat.Add ("offered_coin_purchase", false);
				MarketStat.End ("upgrade_purchase_attempt");

				Elsarex.Statistics.Statistics.LogEvent ("purchase_for_coins", cost, icon.PowerUp.DisplayName);

				return true;
			}
			else
			{
				// Offers to buy only the missing coins; for example, a cost of 500 with 320 coins
				// shows a dialog for 180.
				int costToBy = icon.PowerUp.GetNextUpgrade<FM2_UpgradeBase> ().Cost - GameInfo.TotalCoin;
				MarketDialog.Instance.Show (costToBy);

				MarketStat.Add ("was_cancelled", true);
				MarketStat.Add ("offered_coin_purchase", true);
				MarketStat.End ("upgrade_purchase_attempt");
				return false;
			}
		}
		// Reached when the power-up is already maxed; no stats are recorded.
		return false;
	}

	public override void SetState (bool show)
	{
		FM2_PowerUpBase powerUp = icon.PowerUp;
		bool setInfo = true;
		if (badgeSale != null)
		{
			if (powerUp.CanUpgrade)
			{
				if (show)
				{
					// While the cell is shown with the red board up, the badge is scaled to zero
					// so the two do not overlap.
					if (isRedBoardShowed)
					{
						badgeSale.localScale = Vector3.zero;
					}
					else
					{
						badgeSale.localScale = Vector3.one;
					}
				}
				else
				{
					badgeSale.localScale = Vector3.one;
				}
			}
			else
			{
				GameObject.Destroy(badgeSale.gameObject);
				badgeSale = null;
			}
		}

		if (powerUp.CanUpgrade)
		{
			SetItemState (MarketCellItemStates.NotBought);
			if (show)
			{
				SetItemAction (MarketCellItemActions.Upgrade);
			}
			SetPrice (icon.PowerUp.GetNextUpgrade<FM2_UpgradeBase> ().Cost.ToString ());
		}
		else
		{
			SetItemState (MarketCellItemStates.Upgraded);
			SetItemAction (MarketCellItemActions.Hidden);
			SetPrice (string.Empty);
			// A maxed cell keeps its current action state, because the show/hide step below is
			// skipped.
			setInfo = false;
		}

		if (setInfo)
		{
			SetItemActionState (show ? MarketCellItemActionStates.Show : MarketCellItemActionStates.Hide);
		}

		if (show)
			guiShine.Activate ();
		else
			guiShine.Deactivate ();
	}

	/// <summary>
	/// Only changes anything for a maxed power-up.
	/// </summary>
	public override void SetJustState ()
	{
		if (!icon.PowerUp.CanUpgrade)
		{
			SetItemState (MarketCellItemStates.JustUpgraded);
			SetItemActionState (MarketCellItemActionStates.Hide);
		}
	}

	public override void SetItemInfo ()
	{
		FM2_UpgradeBase currentUpgrade = icon.PowerUp.GetCurrentUpgrade<FM2_UpgradeBase>();
		MarketVisualModel.Instance.ItemInfo.SetInfoLines (
			icon.PowerUp.DisplayName,
			currentUpgrade.DescriptionLines,
			true);
	}

	public override void Update ()
	{
		base.Update ();
		this.AnimateProgressBar ();
	}

	public override bool CanBuy {
		get {
			// Counted by the page's BadgeValue.
			return icon.PowerUp.CanUpgrade && GameInfo.TotalCoin >= icon.PowerUp.GetNextUpgrade<FM2_UpgradeBase> ().Cost;
		}
	}
}
