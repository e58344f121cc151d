/*
 * Holds the fixed set of sheep flight splines and hands them out by index. The static constructor
 * builds the Inferno right set, the default right set and the left set once. Build chooses which
 * right set GetRightSpline uses from the last chosen location, so it must run before any right
 * spline is requested. Both getters clamp the index to 0..4.
 */
using System;
using UnityEngine;

public static class SplineManager
{
		private const int splinesCount = 5;
		private const int splineLast = 4;
		
		private static SheepFlySpline[] leftSplinesDefault;
		private static SheepFlySpline[] rightSplines;
		private static SheepFlySpline[] rightSplinesDefault;
		private static SheepFlySpline[] rightSplinesInferno;


		static SplineManager()
		{
				rightSplinesInferno = new SheepFlySpline[5];
				rightSplinesInferno[0] = new SheepFlySpline(Cmp_SheepFlySplineGuid.TRAJECTORY_1);
				rightSplinesInferno[1] = new SheepFlySpline(Cmp_SheepFlySplineGuid.TRAJECTORY_2);
				Vector3[] first = Cmp_SheepFlySplineGuid.TRAJECTORY_2;

				float incrementX = 0.125f;
				float incrementY = 0.3f;
				// Makes three larger copies of TRAJECTORY_2, scaling x by 1.125, 1.25 and 1.375
				// and y by 1.3, 1.6 and 1.9.
				for (int i = 0; i < 3; ++i)
				{
						Vector3[] poses = new Vector3[first.Length];
						float currentIncrementX = incrementX + i * incrementX;
						float currentIncrementY = incrementY + i * incrementY;
						for (int j = 0; j < poses.Length; ++j)
						{
								Vector3 pos = first[j];
								pos.x *= 1.0f + currentIncrementX;
								pos.y *= 1.0f + currentIncrementY;
								poses[j] = pos;
						}
						rightSplinesInferno[2 + i] = new SheepFlySpline(poses);
				}
				// After reversing, index 0 is the largest copy and index 4 is TRAJECTORY_1, as in
				// the default set.
				Array.Reverse(rightSplinesInferno);

				rightSplinesDefault = new SheepFlySpline[splinesCount];
				rightSplinesDefault[4] = new SheepFlySpline(Cmp_SheepFlySplineGuid.TRAJECTORY_1);
				rightSplinesDefault[3] = new SheepFlySpline(Cmp_SheepFlySplineGuid.TRAJECTORY_2);
				rightSplinesDefault[2] = new SheepFlySpline(Cmp_SheepFlySplineGuid.TRAJECTORY_3);
				rightSplinesDefault[1] = new SheepFlySpline(Cmp_SheepFlySplineGuid.TRAJECTORY_4);
				rightSplinesDefault[0] = new SheepFlySpline(Cmp_SheepFlySplineGuid.TRAJECTORY_5);
			
				// Left splines use GetInverseTrajectory of the same five trajectories in the same
				// index order, and they do not depend on the location.
				leftSplinesDefault = new SheepFlySpline[rightSplinesDefault.Length];
				leftSplinesDefault[4] = new SheepFlySpline(Cmp_SheepFlySplineGuid.GetInverseTrajectory(Cmp_SheepFlySplineGuid.TRAJECTORY_1));
				leftSplinesDefault[3] = new SheepFlySpline(Cmp_SheepFlySplineGuid.GetInverseTrajectory(Cmp_SheepFlySplineGuid.TRAJECTORY_2));
				leftSplinesDefault[2] = new SheepFlySpline(Cmp_SheepFlySplineGuid.GetInverseTrajectory(Cmp_SheepFlySplineGuid.TRAJECTORY_3));
				leftSplinesDefault[1] = new SheepFlySpline(Cmp_SheepFlySplineGuid.GetInverseTrajectory(Cmp_SheepFlySplineGuid.TRAJECTORY_4));
				leftSplinesDefault[0] = new SheepFlySpline(Cmp_SheepFlySplineGuid.GetInverseTrajectory(Cmp_SheepFlySplineGuid.TRAJECTORY_5));
		}

		public static void Build()
		{
				LocationType location = LocationManager.GetLastChoosedLocation();
				if (location == LocationType.Inferno)
						rightSplines = rightSplinesInferno;
				else
						rightSplines = rightSplinesDefault;
		}

		public static SheepFlySpline GetLeftSpline(int index)
		{
				// Out-of-range indices clamp to the nearest end, so -1 gives 0 and 7 gives 4.
				return leftSplinesDefault[index < 0 ? 0 : index > 4 ? 4 : index];
		}

		public static SheepFlySpline GetRightSpline(int index)
		{
				return rightSplines[index < 0 ? 0 : index > 4 ? 4 : index];
		}
}
