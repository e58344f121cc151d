/*
 * Holds an editable list of Vector3 control points and builds a new TSpline from them on each
 * call. GetInverseSpline builds one from a mirrored copy instead.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class SplineProperty : MonoBehaviour {
	
	[SerializeField] private List<Vector3> m_points = new List<Vector3>();
	
	public SplineProperty() {
		
	}
	
	public TSpline GetSpline() {
		
		TSpline spline = new TSpline(m_points.ToArray());
		return spline;
	}
	
	public TSpline GetInverseSpline() {
		
		int numPoints = m_points.Count;
		Vector3[] inversePoints = new Vector3[numPoints];
		
		for(int i = 0; i < numPoints; ++i) {
			inversePoints[i] = m_points[i];
			// Negating x mirrors the path horizontally, and negating z flips the value TSpline
			// fits as rotation.
			inversePoints[i].x *= -1;
			inversePoints[i].z *= -1;
		}
		
		TSpline spline = new TSpline(inversePoints);
		return spline;
	}
}
