/*
 * Fills the upgrade tab with upgrade cells that share one progress-bar mesh. It refreshes their
 * chunks whenever the page is shown and plays a scroll preview the first time only. It also
 * reports an achievement once no cell can upgrade further.
 */
using UnityEngine;

public class MarketGUI_Page_Upgrade : MarketGUI_Page
{
	Mesh progressBarMesh;
	private bool scrollPreviewEnabled = true;

	private void MakeMeshes ()
	{
		progressBarMesh = MarketGUI_UpgradeChunk.MakeProgressBarMesh (MarketVisualModel.Instance.ProgressBarSideMesh, 2.5f);
	}

	protected override void CreateCells ()
	{
		// The shared bar mesh must exist before any cell is built, because each cell sizes its
		// chunks from it.
		MakeMeshes ();

		FM2_IconsController IconsControllerUpgrade = MarketVisualModel.Instance.IconsUpgrade;
		float z = 0.15f;
		int x = 0;
		int y = 0;

		for (int i = 0, count = IconsControllerUpgrade.Count; i < count; i ++)
		{
			FM2_Icon icon;
			icon = IconsControllerUpgrade.MakeIcon (i);
			if (icon == null)
			{
				continue;
			}
			MarketGUI_Cell_Upgrade cell = new MarketGUI_Cell_Upgrade (x, y, icon, progressBarMesh);
			icon.transform.Translate (0f, 0f, -0.35f - z);
			cells.Add (cell);
			items.Add (cell.Container);
			itemsT.Add (cell.Container.transform);

			x ++;
			if (x >= MarketVisualModel.Instance.Coloumns.Length)
			{
				x = 0;
				y ++;
			}
		}
	}

	public override void ForceUpdateStates ()
	{
		// The foreach cast holds because CreateCells adds only MarketGUI_Cell_Upgrade instances.
		foreach (MarketGUI_Cell_Upgrade cell in Cells)
		{
			cell.UpdateProgressBar ();
		}
	}

	public void CheckForAchievement ()
	{
		// An empty page also counts as fully levelled.
		bool allGunsLeveled = true;

		foreach (MarketGUI_Cell_Upgrade cell in cells)
		{
			if (cell.CanUpgrade)
			{
				allGunsLeveled = false;
				break;
			}
		}

		if (allGunsLeveled)
		{
			AchievementsListener.AddProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100);
		}
	}

	public override bool CheckToBoughtAnythingAtPage ()
	{
		foreach (MarketGUI_Cell_Upgrade cell in cells)
		{
			// True once any power-up is past its base upgrade index.
			if (cell.Upgraded)
			{
				return true;
			}
		}
		return false;
	}

	public override void Show (bool show)
	{
		base.Show (show);

		// The flag is cleared before the preview starts, so later Show calls skip it.
		if (show && scrollPreviewEnabled)
		{
			scrollPreviewEnabled = false;
			MarketGUI_Scroll.Instance.ScrollPreview (0.5f);
		}
	}
}
