using UnityEngine;

/// <summary>
/// A uniform cubic B-spline through its control points (the first and last are repeated, so the curve starts and
/// ends on them), turned into a polyline that is walked by length: 0 is the start of the curve, 1 its end.
/// </summary>
public class BSpline {
	
	private Vector3[] points = new Vector3[0];
	private Vector3[] poly = new Vector3[0];
	private float[] polyLength = new float[0];
	
	public void Initialize(Vector3[] controlPoints) {
		var count = controlPoints.Length;
		if (count == 0) {
			this.points = new Vector3[0];
			return;
		}
		
		this.points = new Vector3[count + 4];
		this.points[0] = this.points[1] = controlPoints[0];
		for (int i = 0; i < count; ++i) {
			this.points[i + 2] = controlPoints[i];
		}
		this.points[count + 2] = this.points[count + 3] = controlPoints[count - 1];
	}
	
	/// <summary>
	/// Samples each span of the curve at detail points.
	/// </summary>
	public void PolylizeSpline(int detail) {
		var spans = this.points.Length - 3;
		if (spans < 1 || detail < 1) {
			this.poly = new Vector3[0];
			this.polyLength = new float[0];
			return;
		}
		
		this.poly = new Vector3[spans * detail + 1];
		for (int s = 0; s < spans; ++s) {
			for (int j = 0; j < detail; ++j) {
				this.poly[s * detail + j] = SpanPoint(s, (float)j / detail);
			}
		}
		this.poly[spans * detail] = SpanPoint(spans - 1, 1.0f);
		
		this.polyLength = new float[this.poly.Length];
		for (int i = 1, imax = this.poly.Length; i < imax; ++i) {
			this.polyLength[i] = this.polyLength[i - 1] + (this.poly[i] - this.poly[i - 1]).magnitude;
		}
	}
	
	/// <summary>
	/// The point at that share of the curve's length (clamped to 0..1).
	/// </summary>
	public Vector3 GetPolyPosition(float position) {
		if (this.poly.Length == 0) {
			return Vector3.zero;
		}
		
		float t;
		var i = this.FindSegment(position, out t);
		return Vector3.Lerp(this.poly[i], this.poly[i + 1], t);
	}
	
	/// <summary>
	/// A rotation that turns x along the curve at that share of its length and z to normal.
	/// </summary>
	public Quaternion GetPolyRotation(float position, Vector3 normal) {
		if (this.poly.Length == 0) {
			return Quaternion.identity;
		}
		
		float t;
		var i = this.FindSegment(position, out t);
		var tangent = Vector3.Normalize(this.poly[i + 1] - this.poly[i]);
		return Quaternion.LookRotation(normal, Vector3.Cross(normal, tangent));
	}
	
	/// <summary>
	/// The polyline segment holding that share of the length, and how far along it the point lies.
	/// </summary>
	private int FindSegment(float position, out float t) {
		var last = this.poly.Length - 1;
		var target = Mathf.Clamp01(position) * this.polyLength[last];
		var i = 0;
		while (i < last - 1 && this.polyLength[i + 1] < target) {
			++i;
		}
		
		var segment = this.polyLength[i + 1] - this.polyLength[i];
		t = segment > 0.0f ? Mathf.Clamp01((target - this.polyLength[i]) / segment) : 0.0f;
		return i;
	}
	
	private Vector3 SpanPoint(int span, float t) {
		var p0 = this.points[span];
		var p1 = this.points[span + 1];
		var p2 = this.points[span + 2];
		var p3 = this.points[span + 3];
		var t2 = t * t;
		var t3 = t2 * t;
		var u = 1.0f - t;
		return (p0 * (u * u * u) + p1 * (3 * t3 - 6 * t2 + 4) + p2 * (-3 * t3 + 3 * t2 + 3 * t + 1) + p3 * t3) / 6.0f;
	}
}
