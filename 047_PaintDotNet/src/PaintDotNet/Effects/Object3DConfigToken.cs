using TELSABEX;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// What the 3D Object effect draws (a ray-traced sphere, or a model rasterised from its
    /// triangles) and the camera: the eye, looking at the origin, with the given up direction.
    /// </summary>
    public class Object3DConfigToken
        : PaintDotNet.Effects.EffectConfigToken
    {
        public enum ObjectType
        {
            Sphere,
            Cube
        }

        public ObjectType ObjType;
        public Vector3D Eye;
        public Vector3D Up;

        public Object3DConfigToken()
        {
            ObjType = ObjectType.Sphere;
            Eye = new Vector3D(25.0f, 25.0f, 25.0f);
            Up = new Vector3D(0.0f, 1.0f, 0.0f);
        }

        protected Object3DConfigToken(Object3DConfigToken copyMe)
            : base(copyMe)
        {
            ObjType = copyMe.ObjType;
            Eye = new Vector3D(copyMe.Eye.X, copyMe.Eye.Y, copyMe.Eye.Z);
            Up = new Vector3D(copyMe.Up.X, copyMe.Up.Y, copyMe.Up.Z);
        }

        /// <summary>
        /// The triangles of the object type: none for the sphere, which is ray-traced; for the cube,
        /// the 20-unit cube around the origin (the sphere's size), the image once on each face.
        /// </summary>
        public Model Model
        {
            get
            {
                Model model = new Model();
                if (ObjType == ObjectType.Cube)
                {
                    model.AddGroup(new Model.Group(CubeVertices(10.0f)));
                }
                return model;
            }
        }

        private static Model.Vertex[] CubeVertices(float half)
        {
            Model.Vertex[] vertices = new Model.Vertex[36];
            float[] corner = { 0, 0, 1, 0, 1, 1, 0, 0, 1, 1, 0, 1 }; // two triangles of a face, as (u, v)
            int n = 0;
            for (int axis = 0; axis < 3; ++axis)
            {
                for (int side = -1; side <= 1; side += 2)
                {
                    for (int i = 0; i < 6; ++i)
                    {
                        float u = corner[2 * i], v = corner[2 * i + 1];
                        float[] p = new float[3];
                        p[axis] = side * half;
                        p[(axis + 1) % 3] = (u * 2 - 1) * half;
                        p[(axis + 2) % 3] = (1 - v * 2) * half;
                        vertices[n++] = new Model.Vertex(p[0], p[1], p[2], u, v);
                    }
                }
            }
            return vertices;
        }

        public override object Clone()
        {
            return new Object3DConfigToken(this);
        }
    }
}
