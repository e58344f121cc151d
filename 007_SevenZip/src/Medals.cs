using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bronze, silver and gold medals of each location, won by completing missions there: each
/// medal needs a number of completed missions (the location's MissionsCountLayout). Each count
/// received becomes the current one and the one before it the count "in previous time", the one
/// the player was last shown: the stars panel fills from it to the current count, and
/// RefreshCounts catches it up once the medal is shown.
/// </summary>
public class Medals : MonoBehaviour
{
	/// <summary>
	/// Completed missions needed for each medal, bronze first.
	/// </summary>
	public class MissionsCountLayout
	{
		private int[] counts;

		public MissionsCountLayout(int bronze, int silver, int gold)
		{
			counts = new int[] { bronze, silver, gold };
		}

		public int MedalsCount
		{
			get
			{
				return counts.Length;
			}
		}

		/// <summary>
		/// Missions needed for the medal; 0 before the first.
		/// </summary>
		public int Needed(int medal)
		{
			if (medal < 0)
				return 0;
			return counts[MathUtil.Min(medal, counts.Length - 1)];
		}

		/// <summary>
		/// Medals won with that many completed missions.
		/// </summary>
		public int MedalsFor(int completed)
		{
			int medals = 0;
			while (medals < counts.Length && completed >= counts[medals])
			{
				medals++;
			}
			return medals;
		}
	}

	/// <summary>
	/// The medals shown on screen, bronze first.
	/// </summary>
	[SerializeField]
	private Medal[] medals = new Medal[0];

	private Dictionary<LocationType, MissionsCountLayout> layouts = new Dictionary<LocationType, MissionsCountLayout>();
	private Dictionary<LocationType, int> completed = new Dictionary<LocationType, int>();
	private Dictionary<LocationType, int> previous = new Dictionary<LocationType, int>();

	private static Medals instance = null;

	/// <summary>
	/// The scene's medals; without one a bare object keeps the counts.
	/// </summary>
	public static Medals Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(Medals)) as Medals;
				if (instance == null)
					instance = new GameObject("Medals").AddComponent<Medals>();
			}
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}

	private static LocationType CurrentLocation
	{
		get
		{
			return LocationManager.GetPreloadedLocation();
		}
	}

	private MissionsCountLayout Layout(LocationType location)
	{
		MissionsCountLayout layout;
		if (!layouts.TryGetValue(location, out layout))
		{
			layout = new MissionsCountLayout(0, 0, 0);
		}
		return layout;
	}

	public void SetMissionsCountLayout(MissionsCountLayout layout, LocationType location)
	{
		layouts[location] = layout;
	}

	/// <summary>
	/// The first count of a location is taken as shown already.
	/// </summary>
	public void ReceiveCompletedMissionsCountOnLocation(int count, LocationType location)
	{
		int last;
		previous[location] = completed.TryGetValue(location, out last) ? last : count;
		completed[location] = count;
	}

	public int GetCurrentCompletedMissionsCount(LocationType location)
	{
		int count;
		return completed.TryGetValue(location, out count) ? count : 0;
	}

	public int GetPreviousCompletedMissionsCount(LocationType location)
	{
		int count;
		return previous.TryGetValue(location, out count) ? count : 0;
	}

	/// <summary>
	/// The shown count catches up with the current one.
	/// </summary>
	public void RefreshCounts(LocationType location)
	{
		previous[location] = GetCurrentCompletedMissionsCount(location);
	}

	/// <summary>
	/// Stars in the panel at the last showing: the missions completed past the last medal won.
	/// </summary>
	public int StarsCountInPreviousTime
	{
		get
		{
			LocationType location = CurrentLocation;
			MissionsCountLayout layout = Layout(location);
			int previous = GetPreviousCompletedMissionsCount(location);
			return MathUtil.Max(0, previous - layout.Needed(layout.MedalsFor(previous) - 1));
		}
	}

	/// <summary>
	/// Star places in the panel at the last showing: the missions between the last medal won and
	/// the next; none once all are won.
	/// </summary>
	public int StarsSlotsCountInPreviousTime
	{
		get
		{
			LocationType location = CurrentLocation;
			MissionsCountLayout layout = Layout(location);
			int won = layout.MedalsFor(GetPreviousCompletedMissionsCount(location));
			if (won >= layout.MedalsCount)
				return 0;
			return MathUtil.Max(0, layout.Needed(won) - layout.Needed(won - 1));
		}
	}

	public bool IsAllMedalsCollectedOnCurrentLocationInPreviousTime
	{
		get
		{
			LocationType location = CurrentLocation;
			MissionsCountLayout layout = Layout(location);
			return layout.MedalsFor(GetPreviousCompletedMissionsCount(location)) >= layout.MedalsCount;
		}
	}

	/// <summary>
	/// Where the stars fly to win the next medal.
	/// </summary>
	public Vector3 GetLastMedalPosition(LocationType location)
	{
		if (medals.Length == 0)
			return transform.position;
		int next = Layout(location).MedalsFor(GetPreviousCompletedMissionsCount(location));
		return medals[MathUtil.Min(next, medals.Length - 1)].transform.position;
	}

	/// <summary>
	/// Medals won by the current count, or by the count last shown.
	/// </summary>
	public void ShowMedalsOnLocation(LocationType location, bool current = false)
	{
		int count = current ? GetCurrentCompletedMissionsCount(location) : GetPreviousCompletedMissionsCount(location);
		int won = Layout(location).MedalsFor(count);
		for (int i = 0; i < medals.Length; i++)
		{
			medals[i].gameObject.SetActiveRecursively(i < won);
		}
	}

	public void ShowMedalsOnCurrentLocation(bool current = false)
	{
		ShowMedalsOnLocation(CurrentLocation, current);
	}

	public void HideAllMedals()
	{
		foreach (Medal medal in medals)
		{
			medal.gameObject.SetActiveRecursively(false);
		}
	}
}
