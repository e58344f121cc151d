/*
 * Sky phases: evening, night, sunrise and day.
 */
using UnityEngine;

public enum SkyState {
	Evening,
	Night,
	Sunrise,
	Day
}
