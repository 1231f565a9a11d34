/*
 * Copies the original channel's byte into the new channel, then zeroes the original when
 * EmptyValue is set, so the value moves instead of being duplicated.
 */
namespace MilaTix
{
	public struct SwizzleTunnel
	{
		public ColorChannel OriginalChannel;
		public ColorChannel NewChannel;
		public bool EmptyValue;

		public SwizzleTunnel(ColorChannel originalChannel, ColorChannel newChannel, bool emptyValue)
		{
			this.OriginalChannel = originalChannel;
			this.NewChannel = newChannel;
			this.EmptyValue = emptyValue;
		}

		public void PerformSwizzle(ref byte a, ref byte b)
		{
			b = a;
			a = (byte)(EmptyValue ? 0x00 : a);
		}
	}
}
