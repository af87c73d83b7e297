using UnityEngine;

namespace SRInputInteractiveLib
{
    public static class CalculateUtility
    {
        /// <summary>
        /// The unit normal of the plane through three points.
        /// </summary>
        public static Vector3 Calculate3PointsPlaneNormal(Vector3 point1, Vector3 point2, Vector3 point3)
        {
            return Vector3.Cross(point2 - point1, point3 - point1).normalized;
        }

        /// <summary>
        /// Where the line through point along direction meets the plane through planePoint.
        /// </summary>
        public static Vector3 CalculateIntersectionOfLineAndPlane(Vector3 point, Vector3 direction, Vector3 planeNormal, Vector3 planePoint)
        {
            float t = Vector3.Dot(planePoint - point, planeNormal) / Vector3.Dot(direction, planeNormal);
            return point + direction * t;
        }
    }
}
