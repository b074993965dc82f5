using UnityEngine;
using Utils;

public class BezierTrackObject : TrackObject
{
    private const int lengthSteps = 20;

    public BezierTrackObject(string name, bool flipped) : base(name, flipped)
    {
    }

    private Vector3[] GetBezierPoints()
    {
        Vector3[] points = new Vector3[4];

        for (int i = 0; i < points.Length; i++)
        {
            points[i] = waypoints[i].transform.position;
        }

        return points;
    }

    private float GetTAtPoint(Vector3[] points, Vector3 point)
    {
        Vector2[] horizontalPoints = new Vector2[points.Length];

        for (int i = 0; i < points.Length; i++)
        {
            horizontalPoints[i] = new Vector2(points[i].x, points[i].z);
        }

        return BezierUtils.NearestPointOnCurve(new Vector2(point.x, point.z), horizontalPoints).t;
    }

    private float GetLengthUpTo(Vector3[] points, float t)
    {
        float length = 0.0f;
        Vector3 lastPoint = points[0];

        for (int i = 1; i <= lengthSteps; i++)
        {
            Vector3 nextPoint = BezierUtils.FindBezierPoint(t * i / lengthSteps, points);
            length += (nextPoint - lastPoint).magnitude;
            lastPoint = nextPoint;
        }

        return length;
    }

    public override Vector3 GetClosestPointOnTrackPath(Vector3 point)
    {
        Vector3[] points = GetBezierPoints();
        return BezierUtils.FindBezierPoint(GetTAtPoint(points, point), points);
    }

    public override Vector3 GetForwardVectorAtPoint(Vector3 point)
    {
        Vector3[] points = GetBezierPoints();
        float t = GetTAtPoint(points, point);
        return (BezierUtils.FindBezierPoint(t + 0.01f, points) - BezierUtils.FindBezierPoint(t - 0.01f, points)).normalized;
    }

    public override Quaternion GetCameraRotationAtPoint(Vector3 point)
    {
        return Quaternion.LookRotation(GetForwardVectorAtPoint(point));
    }

    public override float CalculatePathLength()
    {
        return GetLengthUpTo(GetBezierPoints(), 1.0f);
    }

    public override float GetPathLengthTravelled(Vector3 point)
    {
        Vector3[] points = GetBezierPoints();
        return GetLengthUpTo(points, GetTAtPoint(points, point));
    }
}
