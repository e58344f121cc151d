/*
 * Static float, vector and quaternion helpers that mirror common Mathf and Vector operations using
 * plain field arithmetic. Square roots come from a bit-level estimate on the IntFloat overlay,
 * refined once. As a result, Sqrt, Magnitude, Distance, both Normalized overloads and the vector
 * MoveTowards overloads return approximations, not exact values. The vector and quaternion methods
 * take their arguments by value, write into those copies and return them, so callers' variables
 * are never changed.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public static class MathUtil {
    /// <summary>
    /// Both fields share offset 0, so writing floatValue and then reading intValue reinterprets the
    /// same four bytes without any numeric conversion.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    private struct IntFloat {
        [FieldOffset(0)]
        public int intValue;
        [FieldOffset(0)]
        public float floatValue;
    }

    public static float Sqrt(float value) {
        IntFloat n;
        // Needed for definite assignment: the compiler tracks the two fields separately even
        // though they overlap, and the float write that follows overwrites all four bytes anyway.
        n.intValue = 0;
        n.floatValue = value;
        float xhalf = 0.5f * value;
        // The integer shift and subtraction on the raw bits produce the starting estimate that the
        // next line refines.
        n.intValue = 0x5F3759DF - (n.intValue >> 1);

        // One Newton step, y * (1.5 - 0.5 * value * y * y), refines the estimate of 1/sqrt(value);
        // the reciprocal of that is returned, so the square root is close but not exact.
        return 1 / (n.floatValue * (1.5f - xhalf * n.floatValue * n.floatValue));
    }

    /// <summary>
    /// Same estimate as Sqrt without the final reciprocal; the Normalized overloads multiply
    /// components by it directly, which saves a division.
    /// </summary>
    private static float InvSqrt(float value) {
        IntFloat n;
        n.intValue = 0;
        n.floatValue = value;
        float xhalf = 0.5f * value;
        n.intValue = 0x5F3759DF - (n.intValue >> 1);

        return n.floatValue * (1.5f - xhalf * n.floatValue * n.floatValue);
    }

    public static float Abs(float a) {
        return a < 0 ? -a : a;
    }

    public static int Abs(int a) {
        return a < 0 ? -a : a;
    }

    /// <summary>
    /// With NaN the result depends on argument order: a NaN first argument loses to b, while a NaN
    /// second argument is returned.
    /// </summary>
    public static float Min(float a, float b) {
        return a < b ? a : b;
    }

    public static int Min(int a, int b) {
        return a < b ? a : b;
    }

    public static float Max(float a, float b) {
        return a > b ? a : b;
    }

    public static int Max(int a, int b) {
        return a > b ? a : b;
    }

    /// <summary>
    /// Clamp(7, 0, 5): 7 is not below 0 but is above 5, so the result is 5; Clamp(-2, 0, 5) gives
    /// 0.
    /// </summary>
    public static float Clamp(float value, float min, float max) {
        return value < min ? min : value > max ? max : value;
    }

    public static int Clamp(int value, int min, int max) {
        return value < min ? min : value > max ? max : value;
    }

    /// <summary>
    /// Floor-based wrap into [0, max) for a positive max, negative values included: Repeat(-1, 4)
    /// computes -1 - floor(-0.25) * 4 = -1 + 4 = 3.
    /// </summary>
    public static float Repeat(float value, float max) {
        return value - Mathf.Floor(value / max) * max;
    }

    /// <summary>
    /// Integer division truncates toward zero, so this equals value % max and keeps the sign of
    /// value: Repeat(-1, 4) gives -1 and Repeat(9, 4) gives 1; a max of 0 throws
    /// DivideByZeroException.
    /// </summary>
    public static int Repeat(int value, int max) {
        return value - value / max * max;
    }

    /// <summary>
    /// Fractional part in [0, 1) by flooring, so -0.25 becomes 0.75.
    /// </summary>
    public static float Repeat1(float value) {
        return value - Mathf.Floor(value);
    }

    /// <summary>
    /// Unclamped: a = 0, b = 10 with weight 2 gives 20, and negative weights extrapolate below a.
    /// </summary>
    public static float Lerp(float a, float b, float weight) {
        return a + (b - a) * weight;
    }

    /// <summary>
    /// At or beyond either end it returns that end value itself, so weight 1.5 gives exactly b; it
    /// blends only for weights strictly inside (0, 1).
    /// </summary>
    public static float LerpClamp(float a, float b, float weight) {
        return weight >= 1f ? b : weight <= 0f ? a : a + (b - a) * weight;
    }

    /// <summary>
    /// a is a copy, so updating its fields and returning it leaves the caller's vector untouched.
    /// </summary>
    public static Vector2 Lerp(Vector2 a, Vector2 b, float weight) {
        a.x += (b.x - a.x) * weight;
        a.y += (b.y - a.y) * weight;
        return a;
    }

    public static Vector2 LerpClamp(Vector2 a, Vector2 b, float weight) {
        if (weight >= 1) { return b; }
        if (weight <= 0) { return a; }
        a.x += (b.x - a.x) * weight;
        a.y += (b.y - a.y) * weight;
        return a;
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float weight) {
        a.x += (b.x - a.x) * weight;
        a.y += (b.y - a.y) * weight;
        a.z += (b.z - a.z) * weight;
        return a;
    }

    public static Vector3 LerpClamp(Vector3 a, Vector3 b, float weight) {
        if (weight >= 1) { return b; }
        if (weight <= 0) { return a; }
        a.x += (b.x - a.x) * weight;
        a.y += (b.y - a.y) * weight;
        a.z += (b.z - a.z) * weight;
        return a;
    }

    public static Quaternion Lerp(Quaternion a, Quaternion b, float weight) {
        // A negative dot puts b on the far side, so this branch blends toward -b instead: a -= (b
        // + a) * w equals a + (-b - a) * w, which keeps the path on the shorter arc. Components
        // are mixed linearly, and nothing here rescales the result to unit length.
        if (Quaternion.Dot(a, b) < 0) {
            a.x -= (b.x + a.x) * weight;
            a.y -= (b.y + a.y) * weight;
            a.z -= (b.z + a.z) * weight;
            a.w -= (b.w + a.w) * weight;
        }
        else {
            a.x += (b.x - a.x) * weight;
            a.y += (b.y - a.y) * weight;
            a.z += (b.z - a.z) * weight;
            a.w += (b.w - a.w) * weight;
        }
        return a;
    }

    /// <summary>
    /// Returns a or b unchanged outside (0, 1); inside that range it blends with the same sign
    /// handling as Lerp.
    /// </summary>
    public static Quaternion LerpClamp(Quaternion a, Quaternion b, float weight) {
        if (weight >= 1) { return b; }
        if (weight <= 0) { return a; }
        if (Quaternion.Dot(a, b) < 0) {
            a.x -= (b.x + a.x) * weight;
            a.y -= (b.y + a.y) * weight;
            a.z -= (b.z + a.z) * weight;
            a.w -= (b.w + a.w) * weight;
        }
        else {
            a.x += (b.x - a.x) * weight;
            a.y += (b.y - a.y) * weight;
            a.z += (b.z - a.z) * weight;
            a.w += (b.w - a.w) * weight;
        }
        return a;
    }

    public static float Magnitude(Vector2 vector) {
        return Sqrt(vector.x * vector.x + vector.y * vector.y);
    }

    public static float Magnitude(Vector3 vector) {
        return Sqrt(vector.x * vector.x + vector.y * vector.y + vector.z * vector.z);
    }

    /// <summary>
    /// Extension form of Magnitude, callable as v.magnitudeFast(), giving the same approximate
    /// result.
    /// </summary>
    public static float magnitudeFast(this Vector2 vector) {
        return Sqrt(vector.x * vector.x + vector.y * vector.y);
    }

    public static float magnitudeFast(this Vector3 vector) {
        return Sqrt(vector.x * vector.x + vector.y * vector.y + vector.z * vector.z);
    }

    public static float SqrMagnitude(Vector2 vector) {
        return vector.x * vector.x + vector.y * vector.y;
    }

    public static float SqrMagnitude(Vector3 vector) {
        return vector.x * vector.x + vector.y * vector.y + vector.z * vector.z;
    }

    public static float Dot(Vector2 a, Vector2 b) {
        return a.x * b.x + a.y * b.y;
    }

    public static float Dot(Vector3 a, Vector3 b) {
        return a.x * b.x + a.y * b.y + a.z * b.z;
    }

    public static float Distance(Vector2 a, Vector2 b) {
        a.x -= b.x;
        a.y -= b.y;
        return Sqrt(a.x * a.x + a.y * a.y);
    }

    /// <summary>
    /// Only x and y take part, so the Vector3's z is ignored: (1, 2, 9) against (1, 2) gives a
    /// distance near 0.
    /// </summary>
    public static float Distance(Vector3 a, Vector2 b) {
        a.x -= b.x;
        a.y -= b.y;
        return Sqrt(a.x * a.x + a.y * a.y);
    }

    public static float Distance(Vector2 a, Vector3 b) {
        a.x -= b.x;
        a.y -= b.y;
        return Sqrt(a.x * a.x + a.y * a.y);
    }

    public static float Distance(Vector3 a, Vector3 b) {
        a.x -= b.x;
        a.y -= b.y;
        a.z -= b.z;
        return Sqrt(a.x * a.x + a.y * a.y + a.z * a.z);
    }

    /// <summary>
    /// Scales by the InvSqrt estimate directly, so the result's length is close to 1 but not exact,
    /// and there is no zero-length check.
    /// </summary>
    public static Vector2 Normalized(Vector2 vector) {
        float lenInverse = InvSqrt(vector.x * vector.x + vector.y * vector.y);
        vector.x *= lenInverse;
        vector.y *= lenInverse;
        return vector;
    }

    /// <summary>
    /// lenInverse first holds the approximate length and becomes its reciprocal only when nonzero;
    /// a length of exactly 0 returns the vector unscaled.
    /// </summary>
    public static Vector2 NormalizedSafe(Vector2 vector) {
        float lenInverse = Sqrt(vector.x * vector.x + vector.y * vector.y);
        if (lenInverse != 0) {
            lenInverse = 1f / lenInverse;
            vector.x *= lenInverse;
            vector.y *= lenInverse;
        }
        return vector;
    }

    public static Vector3 Normalized(Vector3 vector) {
        float lenInverse = InvSqrt(vector.x * vector.x + vector.y * vector.y + vector.z * vector.z);
        vector.x *= lenInverse;
        vector.y *= lenInverse;
        vector.z *= lenInverse;
        return vector;
    }

    public static Vector3 NormalizedSafe(Vector3 vector) {
        float lenInverse = Sqrt(vector.x * vector.x + vector.y * vector.y + vector.z * vector.z);
        if (lenInverse != 0) {
            lenInverse = 1f / lenInverse;
            vector.x *= lenInverse;
            vector.y *= lenInverse;
            vector.z *= lenInverse;
        }
        return vector;
    }

    /// <summary>
    /// to becomes the offset from from, and when that offset is longer than |delta| it is cut to
    /// length |delta| with its sign kept. From 0 to 10 with delta 3: dif is 10 &gt; 3, the offset
    /// becomes 10 * 3 / 10 = 3, and the result is 3. From 10 to 0 with delta -3 gives 7, so a
    /// negative delta still moves toward the target.
    /// </summary>
    public static float MoveTowards(float from, float to, float delta) {
        to -= from;
        float dif = to < 0 ? -to : to;
        delta = delta < 0 ? -delta : delta;
        if (dif > delta) {
            to = to * delta / dif;
        }
        // Within reach the full offset is added, so the result lands on the target without
        // overshooting.
        return from + to;
    }

    /// <summary>
    /// Same as the float form, but the offset length comes from the approximate Sqrt, so a clipped
    /// step has a length close to |delta|; dif is reused as the scale factor delta / dif.
    /// </summary>
    public static Vector2 MoveTowards(Vector2 from, Vector2 to, float delta) {
        to.x -= from.x;
        to.y -= from.y;
        float dif = Sqrt(to.x * to.x + to.y * to.y);
        delta = delta < 0 ? -delta : delta;
        if (dif > delta) {
            dif = delta / dif;
            to.x *= dif;
            to.y *= dif;
        }
        from.x += to.x;
        from.y += to.y;
        return from;
    }

    public static Vector3 MoveTowards(Vector3 from, Vector3 to, float delta) {
        to.x -= from.x;
        to.y -= from.y;
        to.z -= from.z;
        float dif = Sqrt(to.x * to.x + to.y * to.y + to.z * to.z);
        delta = delta < 0 ? -delta : delta;
        if (dif > delta) {
            dif = delta / dif;
            to.x *= dif;
            to.y *= dif;
            to.z *= dif;
        }
        from.x += to.x;
        from.y += to.y;
        from.z += to.z;
        return from;
    }
}
