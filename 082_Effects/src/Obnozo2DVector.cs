/*
 * A mutable two-component float vector. Its arithmetic operators build new instances, while
 * Normalize and Set change the vector in place. It also offers exact and tolerance-based
 * comparison, dot product, length and the angle between two vectors.
 */
using System;

public class Obnozo2DVector
{
	public float x, y;

	public Obnozo2DVector()
	{
		x = 0;
		y = 0;
	}

	public Obnozo2DVector(float xval, float yval)
	{
		x = xval;
		y = yval;
	}

	public Obnozo2DVector(Obnozo2DVector copyMe)
	{
		x = copyMe.x;
		y = copyMe.y;
	}

	/// <summary>
	/// The operands are left unchanged and a fresh vector is returned, so chained expressions
	/// allocate one object per operator.
	/// </summary>
	public static Obnozo2DVector operator +(Obnozo2DVector lhs, Obnozo2DVector rhs)
	{
		Obnozo2DVector tmp = new Obnozo2DVector(
							lhs.x + rhs.x,
							lhs.y + rhs.y
							);
		return tmp;
	}

	public static Obnozo2DVector operator -(Obnozo2DVector v1, Obnozo2DVector v2)
	{
		Obnozo2DVector ret = new Obnozo2DVector();
		ret.x = v1.x - v2.x;
		ret.y = v1.y - v2.y;
		return ret;
	}

	public static Obnozo2DVector operator * (Obnozo2DVector lhs, float f)
	{
		Obnozo2DVector tmp = new Obnozo2DVector(
							lhs.x * f,
							lhs.y * f
							);
		return tmp;
	}

	/// <summary>
	/// Components are compared exactly; for computed float values, CompareTo with a tolerance is
	/// the looser test.
	/// </summary>
	public static bool operator ==(Obnozo2DVector lhs, Obnozo2DVector rhs)
	{
		if (lhs.x == rhs.x && lhs.y == rhs.y)
			return true;
		return false;
	}

	public static bool operator !=(Obnozo2DVector lhs, Obnozo2DVector rhs)
	{
		if (lhs.x != rhs.x || lhs.y != rhs.y)
			return true;
		return false;
	}

	/// <summary>
	/// The result is in radians: for (1,0) and (0,1) the dot product is 0, and Acos(0) gives about
	/// 1.5708.
	/// </summary>
	public float AngleBetween(Obnozo2DVector V)
	{
		float dp = DotProduct(V);
		return (float)Math.Acos(
				dp / (Length() * V.Length())
				);
	}

	/// <summary>
	/// Each axis is tested separately, so this is a square window, not a circle: (0,0) against
	/// (0.1,0.1) with tolerance 0.1 passes.
	/// </summary>
	public bool CompareTo(Obnozo2DVector v, float tolerance)
	{//tolerance should be a positive number, or else you're comparing the exact same number.
		if (Math.Abs(v.x - x) <= tolerance &&
			Math.Abs(v.y - y) <= tolerance)
			return true;
		return false;
	}

	public float DotProduct(Obnozo2DVector V)
	{
		return (V.x * x) + (V.y * y);
	}

	public float Length()
	{
		double foo = x*x + y*y;
		return (float)Math.Sqrt(foo);
	}

	/// <summary>
	/// Dividing by the length turns (3,4) into (0.6,0.8). The zero vector returns early because its
	/// length is 0.
	/// </summary>
	public void Normalize()
	{//MAKE IT == 1.0, not more or less.
		if (x == 0 && y == 0)
		{
			return;
		}

		float foo = (float)Math.Sqrt((double)(x*x + y*y));
		x /= foo;
		y /= foo;
	}

	public void Set(float newx, float newy)
	{
		x = newx;
		y = newy;
	}
}//end class
