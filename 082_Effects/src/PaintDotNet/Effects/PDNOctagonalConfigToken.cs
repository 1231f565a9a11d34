using PaintDotNet;
using PaintDotNet.Effects;

namespace PaintDotNet.Effects
{
	/// <summary>
	/// Effect settings. verts and tcoords are parallel arrays of equal length, 4 or 8, in 0..1
	/// image coordinates.
	/// </summary>
	public class PDNOctagonalConfigToken : EffectConfigToken
	{
		public Obnozo2DVector[]		verts;
		public Obnozo2DVector[]		tcoords;
		public EOPolyRgn2D			prgn;
		public bool					Matte;
		public bool					Feather;
		public float				FeatherRadius;


		public PDNOctagonalConfigToken(int controlPoints)
		{
			Matte = true;
			Feather = false;
			FeatherRadius = 10;
			Reinit(controlPoints);
		}

		/// <summary>
		/// Deep copy, so a clone shares no vertex objects or region with the dialog's live token.
		/// </summary>
		protected PDNOctagonalConfigToken(PDNOctagonalConfigToken copyMe)
			:base(copyMe)
		{
			int vl = copyMe.verts.Length;
			prgn = new EOPolyRgn2D(copyMe.prgn);
			verts = new Obnozo2DVector[vl];
			tcoords = new Obnozo2DVector[vl];
			Matte = copyMe.Matte;
			Feather = copyMe.Feather;
			FeatherRadius = copyMe.FeatherRadius;
			for (int i=0; i<copyMe.verts.Length; i++)
			{
				verts[i] = new Obnozo2DVector(copyMe.verts[i]);
				tcoords[i] = new Obnozo2DVector(copyMe.tcoords[i]);
			}
		}

		/// <summary>
		/// Refills and returns the same prgn instance each time, so any earlier result is
		/// overwritten.
		/// </summary>
		public EOPolyRgn2D BuildRegion()
		{
			int nv = verts.Length;

			prgn.Reset();
			for (int i=0; i<nv; i++)
			{
				prgn.AddVertex(verts[i], tcoords[i]);
			}

			return prgn;
		}

		public override object Clone()
		{
			return new PDNOctagonalConfigToken(this);
		}
		
		/// <summary>
		/// Any count other than 4 gets the 8-point layout. tcoords start equal to verts, so the
		/// initial region maps the image onto itself.
		/// </summary>
		public void Reinit(int controlPoints)
		{
			prgn = new EOPolyRgn2D();
			verts = new Obnozo2DVector[controlPoints];
			tcoords = new Obnozo2DVector[controlPoints];

			if (controlPoints == 4)
			{
				// Corners go top-left, top-right, bottom-right, bottom-left. The quad constraint
				// depends on this order.
				verts[0] = new Obnozo2DVector(0, 0);
				verts[1] = new Obnozo2DVector(1, 0);
				verts[2] = new Obnozo2DVector(1, 1);
				verts[3] = new Obnozo2DVector(0, 1);

				tcoords[0] = new Obnozo2DVector(0, 0);
				tcoords[1] = new Obnozo2DVector(1, 0);
				tcoords[2] = new Obnozo2DVector(1, 1);
				tcoords[3] = new Obnozo2DVector(0, 1);
			}
			else
			{
				verts[0] = new Obnozo2DVector(0, 0);
				verts[1] = new Obnozo2DVector(0.5F, 0);
				verts[2] = new Obnozo2DVector(1, 0);
				verts[3] = new Obnozo2DVector(1, 0.5F);
				verts[4] = new Obnozo2DVector(1, 1);
				verts[5] = new Obnozo2DVector(0.5F, 1);
				verts[6] = new Obnozo2DVector(0, 1);
				verts[7] = new Obnozo2DVector(0, 0.5F);

				tcoords[0] = new Obnozo2DVector(0, 0);
				tcoords[1] = new Obnozo2DVector(0.5F, 0);
				tcoords[2] = new Obnozo2DVector(1, 0);
				tcoords[3] = new Obnozo2DVector(1, 0.5F);
				tcoords[4] = new Obnozo2DVector(1, 1);
				tcoords[5] = new Obnozo2DVector(0.5F, 1);
				tcoords[6] = new Obnozo2DVector(0, 1);
				tcoords[7] = new Obnozo2DVector(0, 0.5F);

			}

		}


	}
}
