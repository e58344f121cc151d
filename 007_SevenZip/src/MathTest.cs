/*
 * Benchmarks two implementations of the same math operations side by side in a Unity scene. Awake
 * fills two parallel delegate arrays, one bound to a Mathf_Test instance and one to a
 * MathUtil_Test instance, in matching order so that one index selects the same operation in both.
 * Pressing the on-screen button sets testID to 0. Update then runs one index per frame, times each
 * side with a Stopwatch minus a one-time Test_Empty baseline, and appends the times and their
 * ratio to three strings that OnGUI shows as columns.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class MathTest : MonoBehaviour {
    /// <summary>
    /// Shape shared by every MathTester method, so each one can be stored in the delegate arrays
    /// and called with the same three arguments.
    /// </summary>
    public delegate float TestFunc(float from, float to, float delta);

    /// <summary>
    /// Each member takes a range and a step and returns a float; Update calls them only for timing
    /// and discards the returned value.
    /// </summary>
    public interface MathTester {
        float Test_Sqrt(float from, float to, float delta);

        float Test_Abs(float from, float to, float delta);

        float Test_Min(float from, float to, float delta);

        float Test_Max(float from, float to, float delta);

        float Test_Clamp(float from, float to, float delta);

        float Test_Repeat(float from, float to, float delta);

        float Test_Lerp(float from, float to, float delta);

        float Test_LerpClamp(float from, float to, float delta);

        float Test_V2Lerp(float from, float to, float delta);

        float Test_V2LerpClamp(float from, float to, float delta);

        float Test_V3Lerp(float from, float to, float delta);

        float Test_V3LerpClamp(float from, float to, float delta);

        float Test_MagnitudeV2(float from, float to, float delta);

        float Test_MagnitudeV3(float from, float to, float delta);

        float Test_SqrMagnitudeV2(float from, float to, float delta);

        float Test_SqrMagnitudeV3(float from, float to, float delta);

        float Test_DotV2(float from, float to, float delta);

        float Test_DotV3(float from, float to, float delta);

        float Test_DistanceV2(float from, float to, float delta);

        float Test_DistanceV3(float from, float to, float delta);

        float Test_NormalizedV2(float from, float to, float delta);

        float Test_NormalizedV3(float from, float to, float delta);

        float Test_NormalizedSafeV2(float from, float to, float delta);

        float Test_NormalizedSafeV3(float from, float to, float delta);

        float Test_MoveTowards(float from, float to, float delta);

        float Test_V2MoveTowards(float from, float to, float delta);

        float Test_V3MoveTowards(float from, float to, float delta);

        /// <summary>
        /// Not placed in the delegate arrays; Update calls it once to measure the baseline that is
        /// subtracted from every other timing.
        /// </summary>
        float Test_Empty(float from, float to, float delta);
    }

    /// <summary>
    /// Parallel to mathutil_func: entry i in both arrays must name the same operation, because
    /// Update indexes both with testID and labels a row from each.
    /// </summary>
    private TestFunc[] mathf_func;
    private TestFunc[] mathutil_func;
    /// <summary>
    /// Text for the three GUI columns, one line appended per test; the Start Test button clears all
    /// three.
    /// </summary>
    private string resultMathf = string.Empty;
    private string resultMathUtil = string.Empty;
    private string resultDiff = string.Empty;
    /// <summary>
    /// -1 means idle; a value from 0 up to the array length is the next test Update will run.
    /// </summary>
    private int testID = -1;
    private MathTester mathf = new Mathf_Test();
    private MathTester mathutil = new MathUtil_Test();

    /// <summary>
    /// Baseline time in milliseconds from Test_Empty; -1 until first measured, after which later
    /// runs reuse the same value.
    /// </summary>
    private long emptyLoop = -1;

    private void Awake() {
        // Test_Sqrt sits last here though it comes first in the interface; only the order relative
        // to mathutil_func matters.
        mathf_func = new TestFunc[]{
            mathf.Test_Abs,
            mathf.Test_Min,
            mathf.Test_Max,
            mathf.Test_Clamp,
            mathf.Test_Repeat,
            mathf.Test_Lerp,
            mathf.Test_LerpClamp,
            mathf.Test_V2Lerp,
            mathf.Test_V2LerpClamp,
            mathf.Test_V3Lerp,
            mathf.Test_V3LerpClamp,
            mathf.Test_MagnitudeV2,
            mathf.Test_MagnitudeV3,
            mathf.Test_SqrMagnitudeV2,
            mathf.Test_SqrMagnitudeV3,
            mathf.Test_DotV2,
            mathf.Test_DotV3,
            mathf.Test_DistanceV2,
            mathf.Test_DistanceV3,
            mathf.Test_NormalizedV2,
            mathf.Test_NormalizedV3,
            mathf.Test_NormalizedSafeV2,
            mathf.Test_NormalizedSafeV3,
            mathf.Test_MoveTowards,
            mathf.Test_V2MoveTowards,
            mathf.Test_V3MoveTowards,
            mathf.Test_Sqrt
        };

        mathutil_func = new TestFunc[]{
            mathutil.Test_Abs,
            mathutil.Test_Min,
            mathutil.Test_Max,
            mathutil.Test_Clamp,
            mathutil.Test_Repeat,
            mathutil.Test_Lerp,
            mathutil.Test_LerpClamp,
            mathutil.Test_V2Lerp,
            mathutil.Test_V2LerpClamp,
            mathutil.Test_V3Lerp,
            mathutil.Test_V3LerpClamp,
            mathutil.Test_MagnitudeV2,
            mathutil.Test_MagnitudeV3,
            mathutil.Test_SqrMagnitudeV2,
            mathutil.Test_SqrMagnitudeV3,
            mathutil.Test_DotV2,
            mathutil.Test_DotV3,
            mathutil.Test_DistanceV2,
            mathutil.Test_DistanceV3,
            mathutil.Test_NormalizedV2,
            mathutil.Test_NormalizedV3,
            mathutil.Test_NormalizedSafeV2,
            mathutil.Test_NormalizedSafeV3,
            mathutil.Test_MoveTowards,
            mathutil.Test_V2MoveTowards,
            mathutil.Test_V3MoveTowards,
            mathutil.Test_Sqrt
        };

        // Logs both square roots for 0 through 9 so the approximate MathUtil.Sqrt can be compared
        // by eye with Mathf.Sqrt.
        for (float i = 0; i < 10; ++i) {
            UnityEngine.Debug.Log("Mathf.Sqrt(" + i + ") = " + Mathf.Sqrt(i));
            UnityEngine.Debug.Log("MathUtil.Sqrt(" + i + ") = " + MathUtil.Sqrt(i));
        }
    }

    private void OnGUI() {
        // Scales all GUI drawing by 1.65; the area below divides the screen size by the same
        // factor so that, once scaled, it still covers the whole screen.
        GUI.matrix = GUI.matrix * Matrix4x4.Scale(Vector3.one * 1.65f);

        GUILayout.BeginArea(new Rect(0, 0, Screen.width / 1.65f, Screen.height / 1.65f));
        if (GUILayout.Button("Start Test", GUILayout.ExpandWidth(true))) {
            resultMathf = string.Empty;
            resultMathUtil = string.Empty;
            resultDiff = string.Empty;
            // Setting 0 makes Update run the whole list again, after the results of any earlier
            // run have been discarded.
            testID = 0;
        }
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Mathf Result:\n" + resultMathf);
        GUILayout.FlexibleSpace();
        GUILayout.Label("MathUtil Result:\n" + resultMathUtil);
        GUILayout.FlexibleSpace();
        GUILayout.Label("MathUtil faster than Mathf:\n" + resultDiff);
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Strips everything up to and including the last underscore, so "Test_V2Lerp" becomes
    /// "V2Lerp"; a name with no underscore gives LastIndexOf -1, and Remove(0, 0) leaves it
    /// unchanged.
    /// </summary>
    private string CropMethodName(string name) {
        return name.Remove(0, name.LastIndexOf("_") + 1);
    }

    private void Update() {
        // Runs exactly one test per frame, which keeps each frame's work bounded and lets OnGUI
        // show results as they arrive; the range check uses only mathf_func, so both arrays must
        // be the same length.
        if (testID > -1 && testID < mathf_func.Length) {
            Stopwatch stopwatch = new Stopwatch();

            // Only the first run ever measures the baseline.
            if (emptyLoop < 0) {
                stopwatch.Reset();
                stopwatch.Start();
                mathf.Test_Empty(-5.0f, 5.0f, 0.000001f);
                emptyLoop = stopwatch.ElapsedMilliseconds;
            }

            stopwatch.Reset();
            stopwatch.Start();
            mathf_func[testID](-5.0f, 5.0f, 0.000001f);
            // ElapsedMilliseconds truncates to whole milliseconds, and subtracting the baseline
            // can leave zero or a negative figure.
            long mathfResult = stopwatch.ElapsedMilliseconds - emptyLoop;
            resultMathf += CropMethodName(mathf_func[testID].Method.Name) + " = " + mathfResult + "ms\n";

            stopwatch.Reset();
            stopwatch.Start();
            mathutil_func[testID](-5.0f, 5.0f, 0.000001f);
            long mathutilResult = stopwatch.ElapsedMilliseconds - emptyLoop;
            resultMathUtil += CropMethodName(mathutil_func[testID].Method.Name) + " = " + mathutilResult + "ms\n";

            // Ratio of the Mathf time to the MathUtil time, so x2.0 means MathUtil took half as
            // long; the cast makes this float division, so a zero MathUtil time yields infinity or
            // NaN rather than throwing.
            resultDiff += "x" + ((float)mathfResult / mathutilResult).ToString("0.0") + "\n";

            testID++;
        }
    }
}
