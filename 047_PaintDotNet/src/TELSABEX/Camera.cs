using System;

namespace TELSABEX
{
    /// <summary>
    /// A look-at camera shared by the ray tracer and the rasteriser: forward, right and up unit
    /// vectors, and the vertical field of view. Device coordinates run -1..1, x to the right and y
    /// up.
    /// </summary>
    public class Camera
    {
        public Vector3D Eye = new Vector3D();
        public Vector3D Forward = new Vector3D(0, 0, -1);
        public Vector3D Right = new Vector3D(1, 0, 0);
        public Vector3D Up = new Vector3D(0, 1, 0);
        public float Fov;
        public float AspectRatio;

        public Camera(float fovRadians, float aspect)
        {
            Fov = fovRadians;
            AspectRatio = aspect;
        }

        public float TanHalfFov
        {
            get { return (float)Math.Tan(Fov / 2); }
        }

        /// <summary>
        /// The up argument must not be parallel to at - eye, and eye must differ from at. Otherwise
        /// the cross product or the difference is zero and Normalized fills the vectors with NaN.
        /// </summary>
        public void SetView(Vector3D eye, Vector3D at, Vector3D up)
        {
            Eye = eye;
            Forward = (at - eye).Normalized();
            Right = Vector3D.Cross(Forward, up).Normalized();
            // This is recomputed from Right and Forward, so the three axes are at right angles
            // even when the given up is not. It is unit length with no normalising, because its
            // two factors are unit and perpendicular.
            Up = Vector3D.Cross(Right, Forward);
        }
    }

    public class Ray3D
    {
        public Vector3D Origin;
        public Vector3D Direction;

        public Ray3D(Vector3D origin, Vector3D direction)
        {
            Origin = origin;
            Direction = direction.Normalized();
        }

        /// <summary>The nearest point ahead of the origin where the ray meets the sphere.</summary>
        public bool IntersectsSphere(Vector3D center, float radius, ref Vector3D hit)
        {
            Vector3D oc = Origin - center;
            float b = Vector3D.Dot(oc, Direction);
            // Direction is unit length, so the quadratic's leading term is 1 and this is the
            // quarter discriminant of the half-b form.
            float disc = b * b - (Vector3D.Dot(oc, oc) - radius * radius);
            if (disc < 0)
            {
                return false;
            }
            float root = (float)Math.Sqrt(disc);
            // The nearer root is used when it lies ahead. Otherwise the far root is used, which is
            // the case when the origin is inside the sphere.
            float t = -b - root >= 0 ? -b - root : -b + root;
            if (t < 0)
            {
                return false;
            }
            hit = Origin + Direction * t;
            return true;
        }
    }

    public class RayTracer
    {
        private readonly Camera camera;
        public bool ColorVertexEnable;
        public float Far;

        public RayTracer(Vector3D eye, Vector3D lookAt, Vector3D up, float fovRadians, float aspect, float far)
        {
            camera = new Camera(fovRadians, aspect);
            camera.SetView(eye, lookAt, up);
            Far = far;
        }

        public float AspectRatio
        {
            get { return camera.AspectRatio; }
            set { camera.AspectRatio = value; }
        }

        public void SetView(Vector3D eye, Vector3D at, Vector3D up)
        {
            camera.SetView(eye, at, up);
        }

        /// <summary>
        /// At ndcY = 1 the ray tilts up by half the field of view. With a 90 degree field, tan is
        /// 1, so at aspect 2 and ndcX = 1 the Right component is 2.
        /// </summary>
        public Ray3D GetRay(float ndcX, float ndcY)
        {
            float t = camera.TanHalfFov;
            return new Ray3D(camera.Eye, camera.Forward + camera.Right * (ndcX * t * camera.AspectRatio) + camera.Up * (ndcY * t));
        }
    }
}
