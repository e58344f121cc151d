/*
 * Two-dimensional path parameterized by length. The constructor accumulates chord lengths between
 * consecutive x/y points and fits three CubicSplines for x, y and z (rotation) against those
 * cumulative lengths. The getters evaluate either at a length l directly or at k*len for a
 * normalized k.
 */
using UnityEngine;

public class TSpline {
	
	/// <summary>
	/// Total chord length of the path, the sum of all segment lengths.
	/// </summary>
	private double len = 0;
	
	CubicSpline splineX = new CubicSpline();
	CubicSpline splineY = new CubicSpline();
	
	CubicSpline splineR = new CubicSpline();
	
	public TSpline (Vector3[] point) {
		
		int count = point.Length;
		
		//len - массив длин сегментов траектории  
		double[] len = new double[count];
		double[] arrayX = new double[count];
		double[] arrayY = new double[count];
		
		double[] arrayR = new double[count];
		
		double dx,dy;   
	    this.len = 0;
		
		for (int i = 0; i < count;++i){
			arrayX[i] = point[i].x;
			arrayY[i] = point[i].y;
			
			arrayR[i] = point[i].z;
			
			if (i==0){
				dx = 0;
				dy = 0;
			} else {
				dx = arrayX[i]-arrayX[i-1];
				dy = arrayY[i]-arrayY[i-1];
			}
			
			// Chord length in float precision, with the first point contributing 0. Points
			// (0,0),(3,4),(3,7) give lengths 0, 5 and 8. Consecutive points must differ in x or y,
			// because equal lengths would give CubicSpline a zero step.
			double seg_len = Mathf.Sqrt((float)(dx*dx+dy*dy));
			
    	    this.len += seg_len;
    	    len[i] = this.len;
		}
		
		splineX.BuildSpline(len,arrayX,count);
		splineY.BuildSpline(len,arrayY,count);
		
		splineR.BuildSpline(len,arrayR,count);
	}
	
	//Длина траектории
	public double GetLength () {
    	return len;
	}
	
	//Положение на траектории по нормированому положению
  	public Vector2 GetPoint(double k) {
		// k is scaled by the total length, so k=0.5 on a length-8 path samples at 4.
		return new Vector2(){
			x = (float)splineX.Func(k*len),
			y = (float)splineY.Func(k*len)
		};
    }
	
	//Угол по нормированому положению
	public float GetRotation(double k) {
		return (float)splineR.Func(k*len);
	}
	
	//положение по длине траектории
	public Vector2 GetPointByLength(double l){
		return new Vector2(){
			x = (float)splineX.Func(l),
			y = (float)splineY.Func(l)
		};
	}
	
	//угол по длине траектории
	public float GetRotationByLength(double l) {
		return (float)splineR.Func(l);
	}
}
