using System;
using System.Runtime.Serialization;

namespace DraleLia.Common.UI
{
	[Serializable]
	public struct Selection : ICloneable<Selection>, ISerializable
	{
		public int Start;
		public int Length;

		public Selection(int start, int length)
		{
			Start = start;
			Length = length;
		}

		public Selection(SerializationInfo info, StreamingContext context)
		{
			// A missing entry loads as 0 instead of failing deserialization.
			try
			{
				Start = info.GetInt32("Start");
			}
			catch (SerializationException)
			{
				Start = 0;
			}

			try
			{
				Length = info.GetInt32("Length");
			}
			catch (SerializationException)
			{
				Length = 0;
			}
		}

		public bool Contains(int point)
		{
			// Inclusive end: Start 5, Length 3 accepts 5 through 8; a zero-length selection still
			// contains Start.
			if (point >= Start && point <= (Start + Length))
			{
				return true;
			}
			
			return false;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Start", Start);
			info.AddValue("Length", Length);
		}

		public Selection Clone()
		{
			return new Selection(Start, Length);
		}
	}
}
