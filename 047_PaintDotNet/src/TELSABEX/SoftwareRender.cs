using System;

namespace TELSABEX
{
    /// <summary>
    /// Rasterises textured triangles into a 32-bit buffer of width x height pixels with a depth
    /// buffer. The camera is the ray tracer's (45 degrees, aspect width / height), so both modes
    /// of the same view line up. Each covered pixel gets the pixel shader's colour for its
    /// perspective-correct texture coordinates.
    /// </summary>
    public unsafe class SoftwareRender
    {
        public delegate uint PixelShader(uint color, Vector2D texCoords, SoftwareRender sender);

        private const float Near = 0.1f;
        private readonly int width;
        private readonly int height;
        private readonly float[] depth;
        private readonly Camera camera;
        private uint* data;
        private PixelShader shader;

        public SoftwareRender(int w, int h)
        {
            width = w;
            height = h;
            depth = new float[w * h];
            camera = new Camera(45 * (float)Math.PI / 180.0f, (float)w / h);
        }

        public void SetPixelShader(PixelShader pixelShader)
        {
            shader = pixelShader;
        }

        public void SetData(uint* pixels)
        {
            data = pixels;
        }

        public void SetView(Vector3D eye, Vector3D at, Vector3D up)
        {
            camera.SetView(eye, at, up);
        }

        /// <summary>Fills the buffer with the colour and empties the depth buffer.</summary>
        public void ClearAll(uint color)
        {
            for (int i = 0; i < width * height; ++i)
            {
                data[i] = color;
                depth[i] = 0;
            }
        }

        public void DrawTriangle3D(Model.Vertex a, Model.Vertex b, Model.Vertex c)
        {
            // Screen x, y and 1/z for each corner; a triangle reaching behind the near plane is
            // not drawn.
            float[] sx = new float[3], sy = new float[3], iz = new float[3];
            Model.Vertex[] v = { a, b, c };
            float t = camera.TanHalfFov;
            for (int i = 0; i < 3; ++i)
            {
                Vector3D p = new Vector3D(v[i].X, v[i].Y, v[i].Z) - camera.Eye;
                float z = Vector3D.Dot(p, camera.Forward);
                if (z < Near)
                {
                    return;
                }
                iz[i] = 1 / z;
                sx[i] = (Vector3D.Dot(p, camera.Right) * iz[i] / (t * camera.AspectRatio) + 1) / 2 * (width - 1);
                sy[i] = (1 - Vector3D.Dot(p, camera.Up) * iz[i] / t) / 2 * (height - 1);
            }
            float area = Edge(sx[0], sy[0], sx[1], sy[1], sx[2], sy[2]);
            if (area == 0)
            {
                return;
            }
            int left = Math.Max(0, (int)Math.Ceiling(Math.Min(sx[0], Math.Min(sx[1], sx[2]))));
            int right = Math.Min(width - 1, (int)Math.Floor(Math.Max(sx[0], Math.Max(sx[1], sx[2]))));
            int top = Math.Max(0, (int)Math.Ceiling(Math.Min(sy[0], Math.Min(sy[1], sy[2]))));
            int bottom = Math.Min(height - 1, (int)Math.Floor(Math.Max(sy[0], Math.Max(sy[1], sy[2]))));
            for (int y = top; y <= bottom; ++y)
            {
                for (int x = left; x <= right; ++x)
                {
                    // Barycentric weights; a pixel is inside when all three share the area's sign.
                    float w0 = Edge(sx[1], sy[1], sx[2], sy[2], x, y) / area;
                    float w1 = Edge(sx[2], sy[2], sx[0], sy[0], x, y) / area;
                    float w2 = 1 - w0 - w1;
                    if (w0 < 0 || w1 < 0 || w2 < 0)
                    {
                        continue;
                    }
                    float invZ = w0 * iz[0] + w1 * iz[1] + w2 * iz[2];
                    int index = y * width + x;
                    if (invZ <= depth[index])
                    {
                        continue;
                    }
                    depth[index] = invZ;
                    float u = (w0 * v[0].Tu1 * iz[0] + w1 * v[1].Tu1 * iz[1] + w2 * v[2].Tu1 * iz[2]) / invZ;
                    float tv = (w0 * v[0].Tv1 * iz[0] + w1 * v[1].Tv1 * iz[1] + w2 * v[2].Tv1 * iz[2]) / invZ;
                    data[index] = shader(0xFFFFFFFF, new Vector2D(u, tv), this);
                }
            }
        }

        private static float Edge(float ax, float ay, float bx, float by, float px, float py)
        {
            return (bx - ax) * (py - ay) - (by - ay) * (px - ax);
        }
    }
}
