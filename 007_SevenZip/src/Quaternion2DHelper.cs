using UnityEngine;

/// <summary>
/// Rotations in the screen plane, around the z axis.
/// </summary>
public static class Quaternion2DHelper
{
	public static Quaternion RotationWithDegrees(float degrees)
	{
		return RotationWithRadians(degrees * Mathf.Deg2Rad);
	}

	public static Quaternion RotationWithRadians(float radians)
	{
		float half = radians * 0.5f;
		return new Quaternion(0f, 0f, Mathf.Sin(half), Mathf.Cos(half));
	}

	/// <summary>
	/// The z angle of the rotation, from -180 up to 180.
	/// </summary>
	public static float DegreesFromRotation(Quaternion rotation)
	{
		return RadiansFromRotation(rotation) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// The z angle of the rotation, from -PI up to PI; x and y are ignored.
	/// </summary>
	public static float RadiansFromRotation(Quaternion rotation)
	{
		float radians = 2f * Mathf.Atan2(rotation.z, rotation.w);
		if (radians > Mathf.PI)
		{
			radians -= 2f * Mathf.PI;
		}
		else if (radians <= -Mathf.PI)
		{
			radians += 2f * Mathf.PI;
		}
		return radians;
	}
}
