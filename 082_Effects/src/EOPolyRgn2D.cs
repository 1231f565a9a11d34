using System;
using System.Collections.Generic;

/// <summary>
/// A polygon region tested with the even-odd rule. Each vertex carries a texture coordinate; a
/// point inside gets the coordinate blended from all vertices by mean value weights, so when the
/// texture coordinates equal the vertices the point maps onto itself.
/// </summary>
public class EOPolyRgn2D
{
	public class Vertex
	{
		public Obnozo2DVector pos;
		public Obnozo2DVector texc;

		public Vertex()
		{
			pos = new Obnozo2DVector();
			texc = new Obnozo2DVector();
		}

		public Vertex(Obnozo2DVector p, Obnozo2DVector t)
		{
			pos = new Obnozo2DVector(p);
			texc = new Obnozo2DVector(t);
		}
	}

	private List<Vertex> verts;

	public EOPolyRgn2D()
	{
		verts = new List<Vertex>();
	}

	public EOPolyRgn2D(EOPolyRgn2D copyMe)
	{
		verts = new List<Vertex>();
		foreach (Vertex v in copyMe.verts)
			verts.Add(new Vertex(v.pos, v.texc));
	}

	public void Reset()
	{
		verts.Clear();
	}

	public void AddVertex(Obnozo2DVector vert, Obnozo2DVector texc)
	{
		verts.Add(new Vertex(vert, texc));
	}

	/// <summary>
	/// Even-odd test; when pt is inside, v.texc gets its texture coordinate. Left and top edges
	/// count as inside, right and bottom ones as outside.
	/// </summary>
	public bool IsPointIn(Obnozo2DVector pt, ref EOPolyRgn2D.Vertex v)
	{
		int n = verts.Count;
		bool inside = false;

		for (int i = 0, j = n - 1; i < n; j = i++)
		{
			Obnozo2DVector a = verts[i].pos;
			Obnozo2DVector b = verts[j].pos;
			if ((a.y > pt.y) != (b.y > pt.y) &&
				pt.x < (b.x - a.x) * (pt.y - a.y) / (b.y - a.y) + a.x)
				inside = !inside;
		}

		if (inside)
			Interpolate(pt, v);
		return inside;
	}

	/// <summary>
	/// Distance from pt to the nearest edge, with x scaled by sx and y by sy first (the image size,
	/// for a distance in pixels).
	/// </summary>
	public float DistanceToEdge(Obnozo2DVector pt, float sx, float sy)
	{
		float best = float.MaxValue;
		int n = verts.Count;

		for (int i = 0, j = n - 1; i < n; j = i++)
		{
			Obnozo2DVector edge = verts[i].pos - verts[j].pos;
			Obnozo2DVector rel = pt - verts[j].pos;
			edge.Set(edge.x * sx, edge.y * sy);
			rel.Set(rel.x * sx, rel.y * sy);
			float len2 = edge.DotProduct(edge);
			float t = (len2 > 0) ? Math.Max(0, Math.Min(1, rel.DotProduct(edge) / len2)) : 0;
			best = Math.Min(best, (rel - edge * t).Length());
		}
		return best;
	}

	// Mean value coordinates: w_i = (tan(a_(i-1)/2) + tan(a_i/2)) / |v_i - pt|, with a_i the angle
	// at pt between vertex i and vertex i+1. A point on a vertex or an edge takes that vertex's or
	// edge's coordinate.
	private void Interpolate(Obnozo2DVector pt, Vertex v)
	{
		int n = verts.Count;
		double[] r = new double[n];
		double[] tanHalf = new double[n];

		for (int i = 0; i < n; i++)
		{
			Obnozo2DVector di = verts[i].pos - pt;
			r[i] = di.Length();
			if (r[i] < 1e-7)
			{
				v.texc.Set(verts[i].texc.x, verts[i].texc.y);
				return;
			}
		}

		for (int i = 0; i < n; i++)
		{
			int k = (i + 1) % n;
			Obnozo2DVector di = verts[i].pos - pt;
			Obnozo2DVector dk = verts[k].pos - pt;
			double cross = (double)di.x * dk.y - (double)di.y * dk.x;
			double dot = di.DotProduct(dk);
			if (Math.Abs(cross) < 1e-9 && dot < 0)
			{						// On the edge i..k: blend its two ends
				double f = r[i] / (r[i] + r[k]);
				v.texc.Set((float)(verts[i].texc.x + (verts[k].texc.x - verts[i].texc.x) * f),
						   (float)(verts[i].texc.y + (verts[k].texc.y - verts[i].texc.y) * f));
				return;
			}
			// tan(a/2) = sin a / (1 + cos a) = cross / (r_i r_k + dot)
			tanHalf[i] = cross / (r[i] * r[k] + dot);
		}

		double sum = 0, tx = 0, ty = 0;
		for (int i = 0; i < n; i++)
		{
			double w = (tanHalf[(i + n - 1) % n] + tanHalf[i]) / r[i];
			sum += w;
			tx += w * verts[i].texc.x;
			ty += w * verts[i].texc.y;
		}
		v.texc.Set((float)(tx / sum), (float)(ty / sum));
	}
}
