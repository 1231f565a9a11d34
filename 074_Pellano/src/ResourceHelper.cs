/*
 * Supplies the localized effect names, the shared submenu name and the icon bitmaps that each
 * effect passes to its base constructor. All of them are loaded once, when the class is first
 * used.
 */
using PaintDotNet;
using System.Drawing;
using Pellano.Properties;

namespace Pellano
{
    public static class ResourceHelper
    {
        /// <summary>
        /// This field must stay above the name fields. Static field initializers run in textual
        /// order, so moving it below them would leave it null while they read from it.
        /// </summary>
        private static IniFile LanguageIniFile = IniFile.GetLanguageIniFile();

        /// <summary>
        /// These are the keys looked up in the language file, one per effect. Because they are
        /// constants they are fixed at compile time, and their position does not matter.
        /// </summary>
        private const string HorizontalKey = "Horizontal";
        private const string VerticalKey = "Vertical";
        private const string FirstDiagonalKey = "FirstDiagonal";
        private const string SecondDiagonalKey = "SecondDiagonal";
        private const string Rotate90Key = "Rotate90";
        private const string Rotate180Key = "Rotate180";
        private const string Rotate270Key = "Rotate270";

        public static string SubmenuName = LanguageIniFile.ReadSubmenuName();
        public static string HorizontalName = LanguageIniFile.ReadString(HorizontalKey);
        public static string VerticalName = LanguageIniFile.ReadString(VerticalKey);
        public static string FirstDiagonalName = LanguageIniFile.ReadString(FirstDiagonalKey);
        public static string SecondDiagonalName = LanguageIniFile.ReadString(SecondDiagonalKey);
        public static string Rotate90Name = LanguageIniFile.ReadString(Rotate90Key);
        public static string Rotate180Name = LanguageIniFile.ReadString(Rotate180Key);
        public static string Rotate270Name = LanguageIniFile.ReadString(Rotate270Key);

        /// <summary>
        /// The icons come from the project's resources, not from the language file.
        /// </summary>
        public static Bitmap HorizontalIcon = Resources.Horizontal;
        public static Bitmap VerticalIcon = Resources.Vertical;
        public static Bitmap FirstDiagonalIcon = Resources.FirstDiagonal;
        public static Bitmap SecondDiagonalIcon = Resources.SecondDiagonal;
        public static Bitmap Rotate90Icon = Resources.Rotate90;
        public static Bitmap Rotate180Icon = Resources.Rotate180;
        public static Bitmap Rotate270Icon = Resources.Rotate270;
    }
}
