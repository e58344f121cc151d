/*
 * Static hub for game locations. It passes the chosen and preloaded location between scenes
 * through DataTransporter, keeps each location's lock state in PlayerPrefs, and tracks which
 * location content is downloaded. Play and next buttons route through PlayButtonPress, which
 * either lets play proceed or opens a download, purchase or coming-soon popup. Downloads run only
 * in scene 0; elsewhere the request is parked in locationToLoad and the main menu is loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocationManager {
	public enum State {
		Unlocked, Locked, ComingSoon, NotLoaded
	}

	public static void PreloadLocation(LocationType locationType) {
		DataTransporter.SetData(DataTransKey.PreloadedLocation, locationType);
	}

	/// <summary>
	/// Writes both keys so GetLastChoosedLocation and GetPreloadedLocation agree, then opens the
	/// first level of the survival pack.
	/// </summary>
	public static void LoadLocation(LocationType locationType) {
		DataTransporter.SetData(DataTransKey.NextLocation, locationType);
		DataTransporter.SetData(DataTransKey.PreloadedLocation, locationType);
		LevelLoader.Instance.OpenLevel(Constants.LevelPack.SURVIVAL, 0);
	}

	/// <summary>
	/// Cycles Stadion to Sochi to Inferno; Inferno and any other value go back to Stadion. With
	/// nothing stored, the current location reads as Inferno, so the first call loads Stadion.
	/// </summary>
	public static void LoadNextLocation() {
		LocationType current = GetLastChoosedLocation();
		LocationType next = LocationType.Inferno;
		switch (current) {
			case LocationType.Stadion:
				next = LocationType.Sochi;
				break;
			case LocationType.Sochi:
				next = LocationType.Inferno;
				break;
			default:
				next = LocationType.Stadion;
				break;
		}
		LoadLocation(next);
	}

	/// <summary>
	/// Falls back to Inferno when no location has been stored yet.
	/// </summary>
	public static LocationType GetLastChoosedLocation() {
		LocationType result;
		if (!DataTransporter.TryGetData(DataTransKey.NextLocation, out result)) {
			result = LocationType.Inferno;
		}
		return result;
	}

	public static LocationType GetPreloadedLocation() {
		LocationType result;
		if (!DataTransporter.TryGetData(DataTransKey.PreloadedLocation, out result)) {
			result = LocationType.Inferno;
		}
		return result;
	}

	private const string prefix = "SH_LCPS_";

	private static Dictionary<LocationType, State> defaultStates;

	private static Dictionary<LocationType, int> bgToIndex;

	private static Dictionary<int, LocationType> indexToBg;

	public const int LOCATION_COUNT = 3;

	/// <summary>
	/// Reads the key prefix plus the numeric enum value, e.g. value 1 reads SH_LCPS_1; an unsaved
	/// location falls back to GetDefaultState.
	/// </summary>
	public static State GetState(LocationType location) {
		return (State)PlayerPrefsWrapper.GetInt(prefix + ((int)location).ToString(), (int)GetDefaultState(location));
	}

	/// <summary>
	/// Builds the table on first use; until downloader callbacks arrive, only Stadion reads as
	/// loaded.
	/// </summary>
	public static bool GetLoaded(LocationType location) {
		if (isLoaded == null) {
			InitializeLoaded();
		}
		return isLoaded[location];
	}

	public static void SetState(LocationType location, State state) {
		PlayerPrefsWrapper.SetInt(prefix + ((int)location).ToString(), (int)state);
		PlayerPrefsWrapper.Save();
	}

	/// <summary>
	/// Acts only on a Locked location and returns whether it changed anything; Unlocked or
	/// ComingSoon states are left alone and give false.
	/// </summary>
	public static bool Unlock(LocationType location) {
		if (GetState(location) == State.Locked) {
			SetState(location, State.Unlocked);
			if (Client.Instance.BestTimeOnLocation(location) > 0) {
				PlayerPrefsWrapper.SetInt("SH_PLAYED_LOCATION_" + ((int)location).ToString(), 1);
			}
			if (location == LocationType.Sochi) {
				MarketVisualModel.ActivateDiscont();
				PlayerPrefsWrapper.SetInt("ndshwfc", -2);
				// The market place is opened directly only while scene 0 is active, and box button
				// input is then switched off.
				if (Application.loadedLevel == 0) {
					MarketPlace.Instance.gameObject.SetActiveRecursively(true);
					MarketPlace.Instance.Show(-1);
					MarketVisualModel.Instance.Showed = true;
					BoxButtonListener.GetInstance().IsTouchOnGUI = true;
					BoxButtonListener.GetInstance().enabled = false;
				}
			}
			else if (MainThread.GetInstance() == null) {
				MainMenuLocationCongratulations.CheckCongratulations(location);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Moves by position in the enum's value list; stepping past either end yields None.
	/// </summary>
	public static LocationType NextLocation(LocationType current) {
		return GetLocationByIndex(GetIndexOfLocation(current) + 1);
	}

	public static LocationType PrevLocation(LocationType current) {
		return GetLocationByIndex(GetIndexOfLocation(current) - 1);
	}

	/// <summary>
	/// Returns true only for an Unlocked location whose content is loaded; every other path shows a
	/// popup or starts a purchase and returns false.
	/// </summary>
	public static bool PlayButtonPress(LocationType location) {
		State state = GetState(location);
		switch (state) {
			case State.Unlocked:
				if (!GetLoaded(location)) {
					string title = string.Empty;
					// Outside scene 0 the wording warns that loading means going back to the main
					// menu, matching what DownloadLocation does there.
					if (Application.loadedLevel == 0) {
						title = "Location is not loaded.\nDo you want to start loading?";
					} else {
						title = "Location is not loaded.\nDo you want to go to main menu\nand start loading?";
					}
					PopupPaperSoftSimple.BuildSimple(title, new PopupButtonTamplate[] { PopupButtonTamplate.Cancel, PopupButtonTamplate.Download }, delegate(int id, Popup.ClickType clickType, string info) {
						if (clickType == Popup.ClickType.ON_BUTTON && info == PopupButtonTamplate.Download.ToString()) {
							DownloadLocation(location);
						}
					});
					return false;
				} else {
					return true;
				}
			case State.Locked:
				FM2_LocationPurchases.Instance.TryPurchase(location);
				return false;
			default:
				PopupPaperSoftSimple.BuildSimple("Next location is not available.\nComing soon!", PopupButtonTamplate.Cancel, delegate(int id, Popup.ClickType clickType, string info) {
				});
				return false;
		}
	}

	public static bool NextButtonPress() {
		return PlayButtonPress(NextLocation(GetLastChoosedLocation()));
	}

	private static LocationType locationToLoad = LocationType.None;

	/// <summary>
	/// Holds a download request parked by DownloadLocation while switching to the main menu. Any
	/// assignment clears it to None regardless of the value given.
	/// </summary>
	public static LocationType LocationToLoad {
		get {
			return locationToLoad;
		}
		set {
			locationToLoad = LocationType.None;
		}
	}
	
	public static void InitializeLoaded() {
		isLoaded = new Dictionary<LocationType, bool>();
		// COUNT and None are marked unloaded; Stadion starts as loaded and the others unloaded,
		// after which each downloader callback overwrites its entry with the reported result.
		LocationType[] values = (LocationType[])Enum.GetValues(typeof(LocationType));
		for (int i = 0; i < values.Length; i++) {
			if (values[i] == LocationType.COUNT || values[i] == LocationType.None) {
				isLoaded.Add(values[i], false);
			} else {
				isLoaded.Add(values[i], values[i] == LocationType.Stadion);
				LocationDownloader.Instance.IsLocationLoaded(values[i], (type, loaded, error) => {
					isLoaded[type] = loaded;
				});
			}
		}
	}

	/// <summary>
	/// Locations missing from the table, including None and COUNT, default to ComingSoon.
	/// </summary>
	private static State GetDefaultState(LocationType bg) {
		if (defaultStates == null) {
			defaultStates = new Dictionary<LocationType, State>();
			defaultStates.Add(LocationType.Stadion, State.Unlocked);
			defaultStates.Add(LocationType.Sochi, State.Locked);
			defaultStates.Add(LocationType.Inferno, State.Locked);
		}

		State result;
		if (defaultStates.TryGetValue(bg, out result)) {
			return result;
		}
		return State.ComingSoon;
	}

	public static void DownloadLocation(LocationType location) {
		if (Application.loadedLevel == 0) {
			// On success the entry is marked loaded; on failure a popup offers TryAgain, which
			// restarts the same download.
			LocationDownloader.Instance.LoadLocation(location, (worker) => {
				if (worker.ErrorType == LocationError.None) {
					isLoaded[worker.Location] = true;
				} else {
					PopupPaperSoftSimple.BuildSimple("Sorry, the loading has failed.\n" + worker.Error, new PopupButtonTamplate[] { PopupButtonTamplate.Cancel, PopupButtonTamplate.TryAgain }, delegate(int id, Popup.ClickType clickType, string info) {
						if (clickType == Popup.ClickType.ON_BUTTON && info == PopupButtonTamplate.TryAgain.ToString()) {
							DownloadLocation(worker.Location);
						}
					});
				}
			});
		} else {
			locationToLoad = location;
			Loader.LoadManager.LoadLevel("MainMenu");
		}
	}

	/// <summary>
	/// An index is the value's position in Enum.GetValues order, so None and COUNT get indices too.
	/// </summary>
	private static void InitializeIndices() {
		if (bgToIndex == null) {
			bgToIndex = new Dictionary<LocationType, int>();
			indexToBg = new Dictionary<int, LocationType>();
			LocationType[] values = (LocationType[])Enum.GetValues(typeof(LocationType));
			for (int i = 0; i < values.Length; i++) {
				bgToIndex.Add(values[i], i);
				indexToBg.Add(i, values[i]);
			}
		}
	}

	private static int GetIndexOfLocation(LocationType bg) {
		InitializeIndices();
		int result = -1;
		if (bgToIndex.TryGetValue(bg, out result)) {
			return result;
		}
		return -1;
	}

	private static LocationType GetLocationByIndex(int index) {
		InitializeIndices();
		LocationType result = LocationType.None;
		if (indexToBg.TryGetValue(index, out result)) {
			return result;
		}
		return LocationType.None;
	}

	private static Dictionary<LocationType, bool> isLoaded;
}
