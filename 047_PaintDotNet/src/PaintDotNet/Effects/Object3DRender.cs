using System;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
using TELSABEX;

namespace PaintDotNet.Effects
{
    /// <summary>
    /// Sphere mode ray-traces each pixel on demand. Model mode copies a surface that was rasterized
    /// once in OnSetRenderInfo.
    /// </summary>
    class Object3DRender 
        : Effect<Object3DConfigToken>
    {
        RayTracer m_rt;
        Surface m_src;
        Surface m_render;

        public Object3DRender()
            : base("3D Object", null, "Render",
                EffectFlags.Configurable | EffectFlags.SingleThreaded)
        {
            m_src = null;
            // Eye and aspect ratio are replaced in RenderSphere from the token and the source size
            // on each render.
            m_rt = new RayTracer(
                new Vector3D(25.0f, 25.0f, 25.0f),
                new Vector3D(0.0f, 0.0f, 0.0f), new Vector3D(0.0f, 1.0f, 0.0f), 45 * (float)Math.PI / 180.0f, 1.0f, 100.0f);
            m_rt.ColorVertexEnable = false;
            
        }
        public override EffectConfigDialog CreateConfigDialog()
        {
            return new Object3DConfigDialog();
        }
        protected override void OnRender(Rectangle[] renderRects, int startIndex, int length)
        {
            if (this.Token.ObjType == Object3DConfigToken.ObjectType.Sphere)
            {
                this.RenderSphere(renderRects, startIndex, length);
                return;
            }

            // Before OnSetRenderInfo has produced a surface, the output is transparent.
            if (m_render == null)
            {
                this.RenderEmpty(renderRects, startIndex, length);
                return;
            }

            TELSABEX.Model model = this.Token.Model;

            // Handles `length` rectangles starting at startIndex.
            while (length > 0)
            {
                Rectangle rect = renderRects[startIndex];

                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        this.DstArgs.Surface[x, y] = m_render[x, y];
                    }
                }

                ++startIndex;
                --length;
            }
        }
        protected override unsafe void OnSetRenderInfo(Object3DConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Rebuilt whenever settings change. The previous surface is disposed first.
            if (m_render != null) m_render.Dispose();
            m_render = new Surface(srcArgs.Width, srcArgs.Height);
            m_src = srcArgs.Surface;

            SoftwareRender sr = new SoftwareRender(srcArgs.Width, srcArgs.Height);
            sr.SetPixelShader(new SoftwareRender.PixelShader(this.ShaderSR));
            sr.SetData((uint*)m_render.GetRowAddress(0));
            sr.SetView(newToken.Eye, new Vector3D(0.0f, 0.0f, 0.0f), newToken.Up);
            sr.ClearAll(0x0);

            for (int i = 0; i < newToken.Model.GroupCount; ++i)
            {
                TELSABEX.Model.Group group = newToken.Model.GetGroup(i);

                // Vertices form an unindexed triangle list: each consecutive three make one
                // triangle.
                for (int j = 0; j < group.VertexCount; j = j + 3)
                {
                    sr.DrawTriangle3D(
                        group.Vertices[j],
                        group.Vertices[j + 1],
                        group.Vertices[j + 2]);
                }
            }
        }
        protected void RenderEmpty(Rectangle[] renderRects, int startIndex, int length)
        {
            while (length > 0)
            {
                Rectangle rect = renderRects[startIndex];

                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        this.DstArgs.Surface[x, y] = ColorBgra.Zero;
                    }
                }

                ++startIndex;
                --length;
            }
        }
        protected void RenderSphere(Rectangle[] renderRects, int startIndex, int length)
        {
            // Camera proportions follow the source image.
            m_rt.AspectRatio = (float)SrcArgs.Width / (float)SrcArgs.Height;
            m_src = SrcArgs.Surface;
            TELSABEX.Model model = this.Token.Model;
            m_rt.SetView(Token.Eye, new Vector3D(0, 0, 0), Token.Up);

            Vector3D pt = new Vector3D();
            Vector3D ix = new Vector3D(); // intersection point

            // Sphere of radius 10 at the origin, which is also the point the view looks at.
            float sphereRad = 10.0f;

            while (length > 0)
            {
                Rectangle rect = renderRects[startIndex];

                for (int y = rect.Top; y < rect.Bottom; ++y)
                {
                    for (int x = rect.Left; x < rect.Right; ++x)
                    {
                        // calculate normalized x and y device coordinates
                        float ndcX = (float)x / (float)(SrcArgs.Width - 1);
                        float ndcY = (float)y / (float)(SrcArgs.Height - 1);

                        // x 0 maps to -1 and x Width-1 maps to +1. Y is flipped so the top row is
                        // +1.
                        ndcX = (ndcX * 2) - 1;
                        ndcY = ((1 - ndcY) * 2) - 1;

                        Ray3D ray = m_rt.GetRay(ndcX, ndcY);

                        if (ray.IntersectsSphere(new Vector3D(0, 0, 0), sphereRad, ref ix))
                        {
                            // texture co-ordinates for sphere: u goes once around the Y axis
                            float u1 = (float)((Math.Atan2((double)ix.Z, (double)ix.X) + Math.PI) / (2 * Math.PI));
                            // v is 0 at the top pole and 1 at the bottom pole.
                            float v1 = (float)(Math.Acos((double)(ix.Y / ix.Length)) / Math.PI);

                            // u1 and v1 will be between 0 and 1

                            this.DstArgs.Surface[x, y] = SrcArgs.Surface.GetBilinearSample(u1 * (SrcArgs.Width - 1), v1 * (SrcArgs.Height - 1));
                        }
                        else
                        {
                            this.DstArgs.Surface[x, y] = ColorBgra.Zero;
                        }
                    }
                }

                ++startIndex;
                --length;
            }
        }

        /// <summary>
        /// Texture coordinates 0-1 are scaled to the last pixel index. For example, u 0.5 on a
        /// 101-pixel width samples x 50.
        /// </summary>
        uint Shader(TELSABEX.Model.Vertex vertex, TELSABEX.Model.Group group, TELSABEX.RayTracer sender)
        {
            return m_src.GetBilinearSample(
                vertex.Tu1 * (m_src.Width - 1),
                vertex.Tv1 * (m_src.Height - 1)).Bgra;
        }
        public uint ShaderSR(uint color, TELSABEX.Vector2D texCoords, TELSABEX.SoftwareRender sender)
        {
            return m_src.GetBilinearSample(
                texCoords.X * (m_src.Width - 1),
                texCoords.Y * (m_src.Height - 1)).Bgra;
        }
    }
}
