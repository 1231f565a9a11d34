/*
 * Reads big-endian values from a stream by turning bytes into hex text and parsing it.
 */
using System.IO;

namespace CustomBrushesMini
{
    public static class StreamTools
    {
        public static string ReadHex(System.IO.Stream input)
        {
            // One byte as two lowercase hex digits; for example, 10 gives "0a".
            return input.ReadByte().ToString("x2");
        }

        public static string ReadHexes(System.IO.Stream input, int times)
        {
            string sTostring = "";
            for (int i = 0; i < times; i++)
            {
                sTostring += ReadHex(input);
            }
            return sTostring;
        }

        public static int ReadNumber(System.IO.Stream input, int bytes)
        {
            // For example, bytes 00 00 01 2c give "0000012c", which parses to 300.
            return int.Parse(ReadHexes(input, 4), System.Globalization.NumberStyles.HexNumber);
        }
    }
}
