/*
 * Holds a ray as an origin and a direction and tests it against polygons: the polygon's plane is
 * hit by extending the ray into a line, the hit is kept only if it lies in front of the origin,
 * and a barycentric test decides whether it falls inside the triangle.
 */
using System;

namespace Syvoto.VisualStudio.ColladaNet.Geometry {
    public class Ray {
        private Microsoft.DirectX.Vector3 mPosition;
        private Microsoft.DirectX.Vector3 mDirection;

        public Microsoft.DirectX.Vector3 Position {
            get { return mPosition; }
            set { mPosition = value; }
        }
        public Microsoft.DirectX.Vector3 Direction {
            get { return mDirection; }
            set { mDirection = value; }
        }

        public Ray(Microsoft.DirectX.Vector3 pos, Microsoft.DirectX.Vector3 dir) {
            mPosition = pos;
            mDirection = dir;
        }

        public bool Intersects(Polygon polygon, ref Microsoft.DirectX.Vector3 intersection) {
            // Only the first three vertices are used, so larger polygons are tested as that one
            // triangle.
            Microsoft.DirectX.Vector3 p0 = polygon.Vertices[0].Positions[0].Vector;
            Microsoft.DirectX.Vector3 p1 = polygon.Vertices[1].Positions[0].Vector;
            Microsoft.DirectX.Vector3 p2 = polygon.Vertices[2].Positions[0].Vector;

            Microsoft.DirectX.Plane plane = Microsoft.DirectX.Plane.FromPoints(p0, p1, p2);
            Microsoft.DirectX.Vector3 p = this.IntersectPlane(plane);

            Microsoft.DirectX.Vector3 b = mPosition + mDirection;
            Microsoft.DirectX.Vector3 a = mPosition;

            Microsoft.DirectX.Vector3 v2 = b - a;
            Microsoft.DirectX.Vector3 v1 = p - a;

            // A positive dot product keeps hits ahead of the origin, since the line also extends
            // backwards; a hit exactly at the zero vector is treated as a miss.
            if (Microsoft.DirectX.Vector3.Dot(v2, v1) > 0 && !p.Equals(Microsoft.DirectX.Vector3.Empty) && this.PointInTriangle_Fast(p, p0, p1, p2)) {
                intersection = p;
                return true;
            }
            return false;
        }

        private Microsoft.DirectX.Vector3 IntersectPlane(Microsoft.DirectX.Plane plane) {
            Microsoft.DirectX.Vector3 end = this.mPosition + this.mDirection;
            // The plane is met by the infinite line through the origin and origin plus direction,
            // not by a segment.
            Microsoft.DirectX.Vector3 intersection = Microsoft.DirectX.Plane.IntersectLine(plane, this.mPosition, end);
            return intersection;
        }

        /// <summary>
        /// Example: a=(0,0,0), b=(0,1,0), c=(1,0,0) and p=(0.25,0.25,0) give u=0.25 and v=0.25,
        /// whose sum 0.5 is below 1, so p is inside.
        /// </summary>
        private bool PointInTriangle_Fast(Microsoft.DirectX.Vector3 p, Microsoft.DirectX.Vector3 a, Microsoft.DirectX.Vector3 b, Microsoft.DirectX.Vector3 c) {
            Microsoft.DirectX.Vector3 v0 = c - a;
            Microsoft.DirectX.Vector3 v1 = b - a;
            Microsoft.DirectX.Vector3 v2 = p - a;

            float dot00 = Microsoft.DirectX.Vector3.Dot(v0, v0);
            float dot01 = Microsoft.DirectX.Vector3.Dot(v0, v1);
            float dot02 = Microsoft.DirectX.Vector3.Dot(v0, v2);
            float dot11 = Microsoft.DirectX.Vector3.Dot(v1, v1);
            float dot12 = Microsoft.DirectX.Vector3.Dot(v1, v2);

            // Compute barycentric coordinates
            float invDenom = 1f / (dot00 * dot11 - dot01 * dot01);
            float u = (dot11 * dot02 - dot01 * dot12) * invDenom;
            float v = (dot00 * dot12 - dot01 * dot02) * invDenom;

            // Check if point is in triangle
            return (u > 0) && (v > 0) && (u + v < 1);
        }

        private bool PointInTriangle(Microsoft.DirectX.Vector3 p, Microsoft.DirectX.Vector3 a, Microsoft.DirectX.Vector3 b, Microsoft.DirectX.Vector3 c) {
            if (this.SameSide(p, a, b, c) &&
                this.SameSide(p, b, a, c) &&
                this.SameSide(p, c, a, b)) {
                return true;
            }
            return false;
        }

        private bool SameSide(Microsoft.DirectX.Vector3 p1, Microsoft.DirectX.Vector3 p2, Microsoft.DirectX.Vector3 a, Microsoft.DirectX.Vector3 b) {
            Microsoft.DirectX.Vector3 ab = b - a;
            Microsoft.DirectX.Vector3 cross1 = Microsoft.DirectX.Vector3.Cross(ab, p1 - a);
            Microsoft.DirectX.Vector3 cross2 = Microsoft.DirectX.Vector3.Cross(ab, p2 - a);
            if (Microsoft.DirectX.Vector3.Dot(cross1, cross2) >= 0) {
                return true;
            }
            return false;
        }
    }
}
