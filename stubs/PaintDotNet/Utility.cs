// Stand-in for the host editor's API: the small maths helpers the plug-ins call.
using System;

namespace PaintDotNet
{
    public static class Utility
    {
        public static int Clamp(int x, int min, int max)
        {
            return x < min ? min : (x > max ? max : x);
        }

        public static float Clamp(float x, float min, float max)
        {
            return x < min ? min : (x > max ? max : x);
        }

        public static double Clamp(double x, double min, double max)
        {
            return x < min ? min : (x > max ? max : x);
        }

        public static byte ClampToByte(int x)
        {
            return (byte)(x < 0 ? 0 : (x > 255 ? 255 : x));
        }

        public static byte ClampToByte(float x)
        {
            return (byte)(x < 0 ? 0 : (x > 255 ? 255 : x));
        }

        public static byte ClampToByte(double x)
        {
            return (byte)(x < 0 ? 0 : (x > 255 ? 255 : x));
        }
    }
}
