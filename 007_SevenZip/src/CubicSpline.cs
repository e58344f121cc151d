/*
 * Natural cubic spline interpolation. BuildSpline takes n knots with strictly increasing x, at
 * least two of them, and solves a tridiagonal system for the second derivatives with both ends
 * fixed at zero. It then derives each segment's remaining coefficients. Func evaluates the segment
 * whose right knot bounds x, and returns 0 until BuildSpline has run.
 */
using UnityEngine;

class CubicSpline 
{
    struct SplineTuple 
    {
        /// <summary>
        /// Each tuple describes the segment ending at knot x: value a, slope b, second derivative c
        /// and third derivative d, all taken at that right knot.
        /// </summary>
        public double a, b, c, d, x;
    }
 
    SplineTuple[] splines; // Spline tuples for output

    public CubicSpline() { }
 
    public void BuildSpline(double[] x, double[] y, int n) 
    {
        splines = new SplineTuple[n];
        for (int i = 0; i < n; ++i) 
        {
            splines[i].x = x[i];
            splines[i].a = y[i];
        }
        
        splines[0].c = splines[n-1].c = 0;
 
        // Solve the system
        double[] alpha = new double[n-1], beta = new double[n-1];
        // Forward sweep of the tridiagonal elimination: alpha and beta are chosen so that c[i] =
        // alpha[i]*c[i+1] + beta[i], which the back substitution below relies on.
        alpha[0] = beta[0] = 0;
        for (int i = 1; i < n-1; ++i) 
        {
            double hi = x[i] - x[i-1];
            double hi1 = x[i+1] - x[i];
            double A = hi;
            double C = 2.0f * (hi + hi1);
            double B = hi1;
            double F = 6.0f * ((y[i+1] - y[i])/hi1 - (y[i] - y[i-1])/hi);
            double z = (A * alpha[i-1] + C);
            alpha[i] = -B / z;
            beta[i] = (F - A * beta[i-1]) / z;
        }
 
        // Back substitution runs from n-2 down to 1, starting from c[n-1] = 0 set above.
        for (int i = n-2; i > 0; --i)
        {
            splines[i].c = alpha[i] * splines[i+1].c + beta[i];
        }

        beta = null;
        alpha = null;
 
        // Calculate spline coefficients
        for (int i = n-1; i > 0; --i) 
        {
            double hi = x[i] - x[i-1];
            splines[i].d = (splines[i].c - splines[i-1].c) / hi;
            // b is the slope at the right knot x[i], which is what Func's expansion around s.x
            // needs.
            splines[i].b = hi * (2.0f * splines[i].c + splines[i-1].c) / 6.0f + (y[i] - y[i-1]) / hi;
        }
    }
 
    // User function
    public double Func(double x) 
    {
        if (splines == null)
            return 0; // No spline
 
        int n = splines.Length;
        SplineTuple s;
 
        // Points left of the first knot are extrapolated with segment 1, and points right of the
        // last knot with the last segment.
        if (x <= splines[0].x)
            s = splines[1];
        else if (x >= splines[n-1].x)
            s = splines[n-1];
        else 
        {
            // Binary search
            int i = 0, j = n-1;
            // Keeps x[i] < x <= x[j]. Example: knots 0,1,2,3 and x=1.5 give k=1 so i=1, then k=2
            // so j=2, and segment 2 is chosen.
            while (i + 1 < j) 
            {
                int k = i + (j - i) / 2;
                if (x <= splines[k].x)
                    j = k;
                else
                    i = k;
            }
            s = splines[j];
        }
 
        double dx = x - s.x;
        // Taylor expansion around the segment's right knot, so dx is zero or negative inside the
        // range.
        return s.a + (s.b + (s.c/2 + s.d*dx/6)*dx)*dx;
    }
}
