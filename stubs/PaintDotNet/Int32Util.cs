// Stand-in for the host editor's API: integer helpers.
namespace PaintDotNet
{
    public static class Int32Util
    {
        public static byte ClampToByte(int x)
        {
            return Utility.ClampToByte(x);
        }
    }
}
