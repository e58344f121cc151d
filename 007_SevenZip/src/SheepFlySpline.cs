/*
 * A uniform cubic B-spline through a list of points, evaluated with a parameter from 0 to 1 across
 * all its segments. The constructor adds one mirrored point at each end and builds one segment per
 * four consecutive points. GetPoint maps t to a segment and a local parameter. At least two input
 * points are needed.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class SheepFlySpline
{
	private List<SplineSegment> segments;
	private int length;
	private int last;

	public SheepFlySpline(Vector3[] positions)
	{
		// дополнительные точки для плавного начала и конца
		int pointsLength = positions.Length;
		int tempLength = pointsLength + 2;
		Vector3[] tempPoints = new Vector3[tempLength];
		for (int i = 0; i < pointsLength; ++i)
			tempPoints[i + 1] = positions[i];
		--pointsLength;
		// Mirroring makes the curve start exactly at positions[0]: (2p0 - p1 + 4p0 + p1) / 6 = p0,
		// and the end point works the same way.
		tempPoints[0] = positions[0] - (positions[1] - positions[0]);
		tempPoints[tempLength - 1] = positions[pointsLength] + (positions[pointsLength] - positions[pointsLength - 1]);

		// Инициализация
		length = tempLength - 3;
		last = length - 1;

		segments = new List<SplineSegment>(length);
		for (int i = 0; i < length; ++i)
				segments.Add(new SplineSegment(tempPoints[i], tempPoints[i + 1], tempPoints[i + 2], tempPoints[i + 3]));
	}

	public Vector3 GetPoint(float t)
	{
		if (t >= 1f)
				return segments[last].GetPoint(1f);
		
		if (t <= 0f)
				t = 0f;

		// With 3 segments, t = 0.5 gives 1.5, so segment 1 at local 0.5; a t of 1 or more returns
		// the curve's end.
		float indexFloat = t * length;
		int index  = (int)Mathf.Floor(indexFloat);
		indexFloat = indexFloat - index;

		return segments[index].GetPoint(indexFloat);
	}

	private class SplineSegment
	{
			private static float div6 = 1f / 6f;
			private Vector4 a;
			private Vector4 b;
			private Vector4 c;

			/// <summary>
			/// Computes per-axis polynomial coefficients from the uniform B-spline basis: x holds
			/// the cubic term and w the constant.
			/// </summary>
			public SplineSegment(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4)
			{
		// X - axe 
		a.x = (-1f * p1.x + 3f * p2.x - 3f * p3.x + 1f * p4.x) * div6;
		a.y = (3f * p1.x - 6f * p2.x + 3f * p3.x) * div6;
		a.z = (-3f * p1.x + 3f * p3.x) * div6;
		a.w = (1f * p1.x + 4f * p2.x + 1f * p3.x) * div6;

		// Y - axe
		b.x = (-1f * p1.y + 3f * p2.y - 3f * p3.y + 1f * p4.y) * div6;
		b.y = (3f * p1.y - 6f * p2.y + 3f * p3.y) * div6;
		b.z = (-3f * p1.y + 3f * p3.y) * div6;
		b.w = (1f * p1.y + 4f * p2.y + 1f * p3.y) * div6;

		//Z - axe
		c.x = (-1f * p1.z + 3f * p2.z - 3f * p3.z + 1f * p4.z) * div6;
		c.y = (3f * p1.z - 6f * p2.z + 3f * p3.z) * div6;
		c.z = (-3f * p1.z + 3f * p3.z) * div6;
		c.w = (1f * p1.z + 4f * p2.z + 1f * p3.z) * div6;
			}

			public Vector3 GetPoint(float t)
			{		
					// Horner form of w + z·t + y·t² + x·t³.
					float x = a.w + t * (a.z + t * (a.y + t * a.x));
					float y = b.w + t * (b.z + t * (b.y + t * b.x));
					float z = c.w + t * (c.z + t * (c.y + t * c.x));

					return new Vector3(x, y, z);
			}   
	}
}
