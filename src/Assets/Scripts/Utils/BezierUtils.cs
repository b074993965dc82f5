using System;
using UnityEngine;

namespace Utils {
	public class BezierUtils {
	// From Graphics Gems
	// Bezier  :  Evaluate a Bezier curve at a particular parameter value
	// Fill 'Left' and 'Right' with the control points for the left and right
	// subcurves of the original curve. Left and Right may be NULL.
	
	// V  :  Control points
	// degree  :  Degree of bezier curve
	// t  :  Parameter value
	// Left :  Receives the control points of the left subcurve, if not null
	// Right :  Receives the control points of the right subcurve, if not null
	public static Vector2 Bezier (Vector2[] V, float t, int degree, Vector2[] Left, Vector2[] Right) {
		int 	i, j;		/* Index variables	*/
		// Fixed 6x6 table, so degree can be at most 5.
		Vector2[,] Vtemp = new Vector2[6, 6];		/* Local copy of control points		*/

		/* Copy array	*/
		for (j = 0; j <= degree; j++) {
			Vtemp[0, j] = V[j];
		}
		
		// De Casteljau: row i holds the points after i linear interpolations. Degree 1, t = 0.5:
		// Vtemp[1,0] is the midpoint of V[0] and V[1].
		for (i = 1; i <= degree; i++) {
			for (j = 0; j <= degree - i; j++) {
				Vtemp[i, j].x = (1.0f - t) * Vtemp[i - 1, j].x + t * Vtemp[i - 1, j + 1].x;
				Vtemp[i, j].y = (1.0f - t) * Vtemp[i - 1, j].y + t * Vtemp[i - 1, j + 1].y;
			}
		}
		
		// The left subcurve takes each row's first point, the right the diagonal; each output
		// array needs degree + 1 slots.
		if (Left != null) {
			for (j = 0; j <= degree; j++) {
				Left[j] = Vtemp[j, 0];
			}
		}
		
		if (Right != null) {
			for (j = 0; j <= degree; j++) {
				Right[j] = Vtemp[degree - j, j];
			}
		}
		
		return (Vtemp[degree, 0]);
	}
	
	/// <summary>
	/// 2^-65; the const MAXDEPTH is available here despite being declared below.
	/// </summary>
	private static readonly float EPSILON = MathUtils.Ldexp(1.0f, -MAXDEPTH-1);	/*Flatness control value */
	private const int MAXDEPTH = 64;					/*  Maximum depth for recursion */
	private const int DEGREE = 3;						/*	Cubic Bezier curve	*/	
	private const int W_DEGREE = 5;						/*  Degree of eqn to find roots of */
	
	/*
	 *  NearestPointOnCurve :
	 *  	Compute the parameter value of the point on a Bezier curve
	 *		closest to some arbitrary P.
	 *  Return the point and its t
	 */	
	public static PointOnBezier NearestPointOnCurve(Vector2 P, Vector2[] V) {
		Vector2[] 	w;					/* Ctl pts for 5th-degree eqn    */

		/* Convert problem to 5th-degree Bezier form		*/
		w = ConvertToBezierForm(P, V);

		/* Find all possible roots of 5th-degree equation 	*/
		float[] 	t_candidate = new float[W_DEGREE];	/* possible roots 		 */
		// A degree-5 polynomial has at most 5 roots, which bounds t_candidate.
		int 	n_solutions = FindRoots(w, W_DEGREE, t_candidate, 0);

		float t;
		/* Compare distances of P to all candidates, and to t=0, and t=1 */
		{
			/* Check distance to beginning of curve, where t = 0 */
			float 	dist;
	
			// Roots cover only interior stationary points, so both endpoints are compared as well;
			// on a tie the earlier candidate wins.
			dist = (P - V[0]).sqrMagnitude;
			t = 0.0f;
	
			/* Find distances for candidate points */
			for (int i = 0; i < n_solutions; i++) {
				Vector2 	Q;	/* Candidate point */
				Q = Bezier(V, t_candidate[i], DEGREE, null, null);

				float new_dist = (P - Q).sqrMagnitude;
	
				/* Take the shortest distance */
				if (new_dist < dist) {
					dist = new_dist;
					t = t_candidate[i];
				}
			}
	
			/* Finally, check distance to end point, where t = 1.0 */
			{
				float new_dist;
				new_dist = (P - V[DEGREE]).sqrMagnitude;
	
				if (new_dist < dist) {
					dist = new_dist;
					t = 1.0f;
				}
			}
		}
		
		/* Return the point that was the smallest */
		return new PointOnBezier(Bezier(V, t, DEGREE, null, null), t);
	}
 	/*
 	 *  ConvertToBezierForm :
 	 *		Given a point and a Bezier curve, generate a 5th-degree
 	 *		Bezier-format equation whose solution finds the point on the
 	 * 		curve nearest the user-defined point.
 	 *	Return the control points for W
 	 */
	public static Vector2[] ConvertToBezierForm(Vector2 P, Vector2[] V) {
	    int 	i, j, k, m, n, ub, lb;
	    int 	row, column;					/* Table indices		 */
	    // V must hold 4 control points, a cubic.
	    Vector2[] 	c = new Vector2[DEGREE+1];			/* V(i)'s - P			 */
	    Vector2[] 	d = new Vector2[DEGREE];			/* V(i+1) - V(i)		 */
	    Vector2[] 	w;						/* Ctl pts of 5th-degree curve     */
	    float[,] 	cdTable = new float[DEGREE, DEGREE+1]; 		/* Dot product of c, d		 */
	    // z[j,i] = C(2,j) * C(3,i) / C(5,i+j), the weights for multiplying a quadratic and a cubic
	    // in Bernstein form; e.g. z[1,1] = 2 * 3 / 10 = 0.6.
	    float[,] 	z = new float[3, 4]; 	/* Precomputed "z" for cubics    */
	
		z[0,0] = 1.0f;
		z[0,1] = 0.6f;
		z[0,2] = 0.3f;
		z[0,3] = 0.1f;
		z[1,0] = 0.4f;
		z[1,1] = 0.6f;
		z[1,2] = 0.6f;
		z[1,3] = 0.4f;
		z[2,0] = 0.1f;
		z[2,1] = 0.3f;
		z[2,2] = 0.6f;
		z[2,3] = 1.0f;


	    /*   Determine the c's -- these are vectors created by subtracting*/
	    /*  point P from each of the control points				    */
		for (i = 0; i <= DEGREE; i++) {
		    c[i] = V[i] - P;
		}
	    /*   Determine the d's -- these are vectors created by subtracting*/
	    /*  each control point from the next					    */
		for (i = 0; i <= DEGREE - 1; i++) {
		    // Scaled by DEGREE because the derivative of a cubic has control points 3 * (V[i+1] -
		    // V[i]).
		    d[i] = (V[i+1] - V[i]) * (float)DEGREE;
		}

	    /* Create the c,d table -- this is a table of dot products of the */
	    /* c's and d's							    */
		for (row = 0; row <= DEGREE - 1; row++) {
		    for (column = 0; column <= DEGREE; column++) {
				cdTable[row, column] = Vector2.Dot(d[row], c[column]);
			}
		}

	    /* Now, apply the z's to the dot products, on the skew diagonal*/
	    /* Also, set up the x-values, making these "points"		    */
		w = new Vector2[W_DEGREE + 1];
		// x spaced as i/5, so the x of the control polygon equals the parameter and an x-intercept
		// is directly a t value.
		for (i = 0; i <= W_DEGREE; i++) {
		    w[i].y = 0.0f;
		    w[i].x = (float)i / (float)W_DEGREE;
		}


		n = DEGREE;
		m = DEGREE-1;

		// (B(t) - P) . B'(t) is cubic times quadratic, degree 5; lb and ub keep i in 0..3 and j in
		// 0..2, so k = 0 and k = 5 each get a single term.
		for (k = 0; k <= n + m; k++) {
			lb = MathUtils.MaxInt2(0, k - m);
			ub = MathUtils.MinInt2(k, n);
			
		    for (i = lb; i <= ub; i++) {
			j = k - i;
			
			w[i+j].y += cdTable[j, i] * z[j, i];
		    }
		}
		
		return w;
	}
	
	
	
	/*
	 *  FindRoots :
	 *	Given a 5th-degree equation in Bernstein-Bezier form, find
	 *	all of the roots in the interval [0, 1].  Return the number of roots found.
	 */
	public static int FindRoots(Vector2[] w, int degree, float[] t, int depth) 
	{	
		// Sized for W_DEGREE, so degree must not exceed 5; t needs room for every root found.
		Vector2[] 		left = new Vector2[W_DEGREE+1]; 	/* New left and right 		*/
		Vector2[] 		right = new Vector2[W_DEGREE+1];	/* control vertices		*/
		float[] 	left_t = new float[W_DEGREE+1];	/* Solution roots of the after split bezier */
		float[] 	right_t = new float[W_DEGREE+1]; /* Solution roots of the after split bezier */

		// Sign changes bound the roots in this segment from above; more than one falls through to
		// subdivision.
		switch (CrossingCount(w, degree)) {
	    	case 0 :	/* No solutions here	*/
				return 0;
	    	case 1 :	/* Unique solution	*/
				/* Stop recursion when the tree is deep enough	*/
				/* if deep enough, return 1 solution at midpoint  */ 
				if (depth >= MAXDEPTH) {
					// Reads w[W_DEGREE], so this assumes degree equals W_DEGREE.
					t[0] = (w[0].x + w[W_DEGREE].x) / 2.0F;
					return 1;
				}
				if (ControlPolygonFlatEnough(w, degree)) {
					t[0] = ComputeXIntercept(w, degree);
					return 1;
				}
				break;
		}

		/* Otherwise, solve recursively after subdividing control	*/
		/* polygon								*/
		Bezier(w, 0.5f, degree, left, right);
		int 	leftCount = FindRoots(left, degree, left_t, depth+1);
		int 	rightCount = FindRoots(right, degree, right_t, depth+1);

		/* Gather solutions together	*/
		for (int i = 0; i < leftCount; i++) {
		    t[i] = left_t[i];
		}
		for (int i = 0; i < rightCount; i++) {
		    t[i+leftCount] = right_t[i];
		}

		/* Send back total number of solutions	*/
		return (leftCount + rightCount);
	}
	
	
	/*
	 *  CrossingCount :
	 *	Count the number of times a Bezier control polygon 
	 *	crosses the (0, 0) t-axis.  This number is >= the number of roots.
	 *
	 */
	public static int CrossingCount(Vector2[] V, int degree) 
	{
	    int 	i;	
	    int 	n_crossings = 0;	/*  Number of zero-crossings	*/
	    int 	sign, old_sign;		/*  Sign of coefficients	*/
	    
	    // Counts sign changes of the y coordinates across the control polygon.
	    old_sign = MathUtils.Sgn(V[0].y);
	    for (i = 1; i <= degree; i++) {
		sign = MathUtils.Sgn(V[i].y);
		if (sign != old_sign) {
			n_crossings++;
		}
		old_sign = sign;
	    }
	    return n_crossings;
	}
	
	
	
	/*
	 *  ControlPolygonFlatEnough :
	 *	Check if the control polygon of a Bezier curve is flat enough
	 *	for recursive subdivision to bottom out.
	 *
	 */
	public static bool ControlPolygonFlatEnough(Vector2[] V, int degree) 
	{
	    int i;			/* Index variable	*/
	    
	    /* Find the perpendicular distance from each interior control point to */
	    /* the line connecting V[0] and V[degree]			   */
	    float 	a = V[0].y - V[degree].y;
	    float 	b = V[degree].x - V[0].x;
	    float 	c = V[0].x * V[degree].y - V[degree].x * V[0].y;
	    
	    float 	distance_max_pos = 0.0f;		/* Maximum positive distance */
	    float 	distance_max_neg = 0.0f;    		/* Maximum negative distance */
	    for (i = 1; i < degree; i++)  {
			/* Compute distance from each of the points to that line	*/
			float 	distance = a * V[i].x + b * V[i].y + c;
			if (distance > distance_max_pos) {
				distance_max_pos = distance;
			} else if (distance < distance_max_neg) {
				distance_max_neg = distance;
			}
	    }
	    /* The line is defined as a*x + b*y + c = 0 */

	    /*  Intersect the lines bounding the polygon with the t-axis (0*x + 1*y + 0 = 0)	*/
		float axis_a = 0.0f;
		float axis_b = 1.0f;
		float axis_c = 0.0f;

		float det, min_det, max_det, det_inv;
		det = axis_a * b - a * axis_b;
		det_inv = 1.0f/det;
		// The band between the farthest points on each side is cut with y = 0; flat when that x
		// interval is narrower than EPSILON.
		min_det = (axis_b * (c - distance_max_pos) - b * axis_c) * det_inv;
		max_det = (axis_b * (c - distance_max_neg) - b * axis_c) * det_inv;


		float min_y = MathUtils.Min2(min_det, max_det);
		float max_y = MathUtils.Max2(min_det, max_det);

		float area_height = max_y - min_y;
	    
	    /* Flat enough when the two intercepts on the t-axis lie within epsilon */
	    return (area_height < EPSILON);
	}
	
	
	
	/*
	 * ComputeXIntercept :
	 *	Compute intersection of chord from first control point to last
	 *  	with 0-axis.
	 */
	public static float ComputeXIntercept(Vector2[] V, int degree) {
	    float distYDist = 1.0f;		/* direction of the t-axis	*/
		float distXDist = 0.0f;

	    /* Find intercept on t-axis 	*/
	    float 	chordX = V[degree].x - V[0].x;
	    float 	chordY = V[degree].y - V[0].y;
	    float 	startX = V[0].x;
	    float 	startY = V[0].y;

		// Example: V[0] = (0,-1), V[degree] = (1,1) gives chordX 1, chordY 2, det -2, numerator
		// -1, so t = 0.5.
		float det = (chordX * distXDist - chordY * distYDist);
		float one_over_det = 1.0f/det;

	    float t_intercept = distYDist * ((chordX * startY - chordY * startX) * one_over_det);
	    
	    return t_intercept;
	}
	
	
	
	/*
	 *	Evaluate a cubic Bezier curve at t
	 */
	public static Vector2 Bezier(Vector2[] V, float t) {
		return Bezier(V, t, DEGREE, null, null);
	}
	
	/*
	 * Evaluates a cubic Bezier curve at t
	 * with the Bernstein polynomial form
	 */	
	public static Vector3 FindBezierPoint(float t, Vector3[] currentArray) {
		DebugUtils.AssertTrue(currentArray.Length == 4, "Bezier needs exactly 4 points in the array");
		// t outside (0,1) is clamped to the end points.
		if (t <= 0.0f) {
			return currentArray[0];
		} else if (t >= 1.0f) {
			return currentArray[currentArray.Length - 1];
		}

		Vector3 result = Vector3.zero;
		float minus_t = 1 - t;
		int pointIndexEnd = currentArray.Length - 1;
		for (int index = 0; index <= pointIndexEnd; index++) {
			// At t = 0.5 the four weights are 1/8, 3/8, 3/8, 1/8.
			result += BinomialCoefficient(pointIndexEnd, index) * Mathf.Pow(minus_t, pointIndexEnd-index) * Mathf.Pow(t, index) * currentArray[index];
		}
		return result;
	}
	
	private static float BinomialCoefficient(int n, int k) {
		if ( (k < 0) || (k > n) )
			return 0.0f;
		
		// Evaluate the binomial coefficient.
		k = (k > n/2) ? n-k : k; // Take advantage of symmetry.
	
		// Compute the factorial ratio using falling powers to
		// avoid multiple moderately large factorials and the
		// subsequent loss of precision.
		return (float)FallingPower(n, k) / (float) Factorial(k);
	}
	
	/// <summary>
	/// int result, so exact only up to 12!; n = 4 gives 4 * 3 * 2 = 24.
	/// </summary>
	private static int Factorial(int n) {
		if (n == 0) {
			return 1;
		}
		int m = n;
		while(n-- > 2) {
			m *= n;
		}
		return m;
	}
	
	/// <summary>
	/// n * (n-1) * ... for p factors; (5, 2) gives 20.
	/// </summary>
	private static int FallingPower(int n, int p) {
		int r = 1;
		for (int i = 0; i < p; i++) {
			r *= n--;
		}
		return r;
	}
}

/// <summary>
/// A point on the curve together with its parameter t.
/// </summary>
public struct PointOnBezier {
	public Vector2 point;
	public float t;
	
	public PointOnBezier(Vector2 point, float t) {
		this.point = point;
		this.t = t;
	}
}
}
