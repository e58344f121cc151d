/*
 * Pairs a Unity GameObject with an integer frame number in one value type.
 */
using UnityEngine;

public struct FrameObject
{
	public GameObject gm;
	public int frame;
}
