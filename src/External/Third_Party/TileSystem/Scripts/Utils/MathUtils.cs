/*
 * Static float and vector helpers: GetClosestPointOnLine uses GetTOnLine's projection parameter
 * and clamps it to the segment ends; the rest sign-test, compare, clamp and snap numbers.
 */
using UnityEngine;

#region --- MathUtils ---
namespace Utils
{
    public class MathUtils
    {
        public static Vector3 GetClosestPointOnLine(Vector3 vA, Vector3 vB, Vector3 vPoint)
        {
            var t = GetTOnLine(vA, vB, vPoint);
            if (t <= 0) return vA;
            if (t >= 1) return vB;
            Vector3 closestPointOnLineFormula = vA + (vB - vA) * t;
            return closestPointOnLineFormula;
        }

        public static float GetTOnLine(Vector3 vA, Vector3 vB, Vector3 vPoint)
        {
            var AP = vPoint - vA;
            var AB = vB - vA;
            var AB_Square = AB.sqrMagnitude;
            var dotProduct = Vector3.Dot(AP, AB);
            // For A=(0,0,0), B=(2,0,0), P=(1,5,0): dot=2, |AB|²=4, so t=0.5.
            var tOnLine = dotProduct / AB_Square;
            return tOnLine;
        }


        public static float GetSideOfLine(Vector3 vA, Vector3 vB, Vector3 vPoint)
        {
            // This is a cross product in the XZ plane, and Y is ignored. Zero means P is on the
            // line. For A at the origin, B=(1,0,0) and P=(0,0,1), the result is +1.
            float d = (vB.x - vA.x) * (vPoint.z - vA.z) - (vB.z - vA.z) * (vPoint.x - vA.x);
            return d;
        }

        public static float Ldexp(float x, int n)
        {
            // Ldexp(3, 2) gives 3·2² = 12.
            return x * Mathf.Pow(2.0f, (float)n);
        }

        public static int Sgn(float f)
        {
            return (f < 0.0f) ? -1 : ((f > 0.0f) ? 1 : 0);
        }

        public static float Max2(float value1, float value2)
        {
            return (value1 > value2 ? value1 : value2);
        }

        public static float Min2(float value1, float value2)
        {
            return (value1 < value2 ? value1 : value2);
        }

        public static int MaxInt2(int value1, int value2)
        {
            return (value1 > value2 ? value1 : value2);
        }

        public static int MinInt2(int value1, int value2)
        {
            return (value1 < value2 ? value1 : value2);
        }

        public static float SnapToValue(float f, float snapStep)
        {
            // Flooring rounds toward negative infinity, so f=-0.5 with step 1 gives -1, not 0.
            return (Mathf.FloorToInt(f / snapStep)) * snapStep;
        }
        public static float Clamp(float f, float min, float max)
        {
            // Max2 is applied last, so if min > max the result is min.
            return Max2(Min2(f, max), min);
        }

        public static bool IsIntegerComponentLarger(float float1, float float2)
        {
            // 2.0 versus 1.9 gives true, while 1.9 versus 1.1 gives false.
            return (Mathf.FloorToInt(float1) > Mathf.FloorToInt(float2));
        }
    }
} 
#endregion
