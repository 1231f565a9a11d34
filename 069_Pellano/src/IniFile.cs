/*
 * Reads and writes typed settings in INI files through the kernel32 private-profile calls,
 * decoding the raw bytes with an encoding chosen per file. Every read goes through Read, which
 * falls back to the caller's default when the value comes back empty; the integer and boolean
 * readers also fall back when the text fails to parse. The constructor first reads the file's
 * CodePage key and sets FileEncoding from it. Two factories pick the file and section: a language
 * file beside the calling assembly, sectioned by UI language, and a shared configuration file in
 * local application data, sectioned by the plugin's file name.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Pellano
{
    public class IniFile
    {
        /// <summary>
        /// The buffer is a byte array rather than a string, so the result stays raw bytes until
        /// Read decodes it with FileEncoding.
        /// </summary>
        [DllImport( "kernel32", SetLastError = true )]
        private static extern Int32 GetPrivateProfileString(
            string Section, string Key, string Default, byte[] ReturnBytes, 
            Int32 BufferLength, string FileName );

        [DllImport( "kernel32", SetLastError = true )]
        private static extern Int32 WritePrivateProfileString(
            string Section, string Key, string Value, string FileName );

        /// <summary>
        /// The buffer size in bytes for one value; longer stored values come back cut to fit.
        /// </summary>
        public const Int32 BufferLength = 0x100; // 256

        public const string PaintDotNet       = "Paint.NET";
        public const string PellanoEffects       = "PellanoEffects";
        public const string IniExtension      = ".ini";

        public const string EnglishSection    = "en";
 
        public const string EncodingSection   = "Encoding";
        public const string CodePageKey       = "CodePage";

        public const string LeftKey           = "Left";
        public const string TopKey            = "Top";
        public const string PluginNameKey     = "PluginName";
        public const string SubmenuNameKey    = "SubmenuName";

        public readonly string   FileName;
        public readonly string   DefaultSection;
        public readonly Encoding FileEncoding;

        /// <summary>
        /// When the key is missing the API copies Default into the buffer; when the key exists but
        /// is empty the decoded text is empty, and the check below also returns Default.
        /// </summary>
        private string Read( string Section, string Key, string Default )
        {
            byte[] Buffer = new byte[ BufferLength ];
            Int32  Length = GetPrivateProfileString(
                Section, Key, Default, Buffer, BufferLength, FileName);

            // Only the Length bytes reported by the API are decoded, and any trailing null
            // characters are stripped.
            string Value = FileEncoding.GetString( Buffer, 0, Length ).TrimEnd( '\0' );

            return ( Value != string.Empty ) ? Value : Default;
        }

        private void Write( string Section, string Key, string Value )
        {
            WritePrivateProfileString( Section, Key, Value, FileName );
        }

        /// <summary>
        /// Uses the title attribute when it is present and not empty; otherwise uses the assembly's
        /// code base file name without its extension.
        /// </summary>
        private static string GetAssemblyTitle( Assembly A )
        {
            object[] Attributes = A.GetCustomAttributes( typeof( AssemblyTitleAttribute ), false );
     
            if ( Attributes.Length > 0 )
            {
                AssemblyTitleAttribute Attribute = ( AssemblyTitleAttribute ) Attributes[ 0 ];

                if ( Attribute.Title != string.Empty )
                {
                    return Attribute.Title;
                }
            }

            return Path.GetFileNameWithoutExtension( A.CodeBase );
        }

        // strings

        public string ReadString( string Section, string Key, string DefaultValue )
        {
            return Read( Section, Key, DefaultValue );
        }

        public string ReadString( string Section, string Key )
        {
            return Read( Section, Key, string.Empty );
        }

        /// <summary>
        /// Looks up the key in DefaultSection, then in the "en" section, then gives empty. For
        /// example, with section "de" and the key only under [en], the English text is returned.
        /// </summary>
        public string ReadString( string Key )
        {
            string English = Read( EnglishSection, Key, string.Empty );
            return Read( DefaultSection, Key, English );
        }

        public void WriteString( string Section, string Key, string Value )
        {
            Write( Section, Key, Value );        
        }

        public void WriteString( string Key, string Value )
        {
            Write( DefaultSection, Key, Value );
        }

        // integers

        public Int32 ReadInteger( string Section, string Key, Int32 DefaultValue )
        {
            // The default is passed to Read as text, so a missing key parses back to DefaultValue;
            // stored text such as "abc" fails TryParse and also yields DefaultValue.
            Int32  Result = 0;
            string Value  = Read( Section, Key, DefaultValue.ToString() );

            return Int32.TryParse( Value, out Result ) ? Result : DefaultValue;
        }

        public Int32 ReadInteger( string Section, string Key )
        {
            return ReadInteger( Section, Key, 0 );
        }

        public Int32 ReadInteger( string Key, Int32 DefaultValue )
        {
            return ReadInteger( DefaultSection, Key, DefaultValue );
        }

        public Int32 ReadInteger( string Key )
        {
            return ReadInteger( DefaultSection, Key, 0 );
        }

        public void WriteInteger( string Section, string Key, Int32 Value )
        {
            Write( Section, Key, Value.ToString() );
        }

        public void WriteInteger( string Key, Int32 Value )
        {
            Write( DefaultSection, Key, Value.ToString() );
        }

        // booleans

        public bool ReadBoolean( string Section, string Key, bool DefaultValue )
        {
            bool   Result = false;
            // bool.ToString writes "True" or "False", which Boolean.TryParse reads back, so
            // WriteBoolean and ReadBoolean round-trip; any other text gives DefaultValue.
            string Value  = Read( Section, Key, DefaultValue.ToString() );

            return Boolean.TryParse( Value, out Result ) ? Result : DefaultValue;
        }

        public bool ReadBoolean( string Section, string Key )
        {
            return ReadBoolean( Section, Key, false );
        }

        public bool ReadBoolean( string Key, bool DefaultValue )
        {
            return ReadBoolean( DefaultSection, Key, DefaultValue );
        }

        public bool ReadBoolean( string Key )
        {
            return ReadBoolean( DefaultSection, Key, false );
        }

        public void WriteBoolean( string Section, string Key, bool Value )
        {
            Write( Section, Key, Value.ToString() );
        }

        public void WriteBoolean( string Key, bool Value )
        {
            Write( DefaultSection, Key, Value.ToString() );
        }

        // forms

        public void ReadFormLocation( string Section, Form Value )
        {
            // The form's current position is the default, so when the keys are missing the form
            // stays where it is.
            Value.Left = ReadInteger( Section, LeftKey, Value.Left );
            Value.Top  = ReadInteger( Section, TopKey, Value.Top );
        }

        public void ReadFormLocation( Form Value )
        {
            ReadFormLocation( DefaultSection, Value );
        }

        public void WriteFormLocation( string Section, Form Value )
        {
            WriteInteger( Section, LeftKey, Value.Left );
            WriteInteger( Section, TopKey, Value.Top );
        }

        public void WriteFormLocation( Form Value )
        {
            WriteFormLocation( DefaultSection, Value );        
        }

        public string ReadPluginName()
        {
            // Takes the assembly that called this method, so the fallback name is that plugin's
            // title or file name.
            Assembly Current = Assembly.GetCallingAssembly();
            return ReadString( DefaultSection, PluginNameKey, GetAssemblyTitle( Current ) );
        }

        public string ReadSubmenuName()
        {
            string English = ReadString( EnglishSection, SubmenuNameKey, string.Empty );
            return ReadString( DefaultSection, SubmenuNameKey, English );
        }

        public void ReadControlText( Control Ctrl )
        {
            string Value  = ReadString( DefaultSection, Ctrl.Name, Ctrl.Text );
            // @"\\" is two backslash characters, so stored text "One\\Two" shows on the control as
            // two lines.
            Ctrl.Text     = Value.Replace( @"\\", Environment.NewLine );
        }

        public IniFile( string FileName, string DefaultSection )
        {
            this.FileName        = FileName;
            this.DefaultSection  = DefaultSection;
            // ASCII is set before reading CodePage because Read decodes with FileEncoding; without
            // it the read below would have no encoding. A missing CodePage key passes 0 to
            // GetEncoding.
            this.FileEncoding    = Encoding.ASCII;

            Int32 CodePage = ReadInteger( EncodingSection, CodePageKey, 0 );
            this.FileEncoding = Encoding.GetEncoding( CodePage );
        }

        public static IniFile GetLanguageIniFile()
        {
            // The language file has the calling assembly's path and name, with the extension
            // changed to .ini.
            string FileName  = Path.ChangeExtension
                ( Assembly.GetCallingAssembly().Location, IniExtension );

            string UserCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            // The section is the lower-case two-letter UI language code, such as "de";
            // ReadString(Key) then falls back to "en".
            string Section = UserCulture.ToLowerInvariant();

            return new IniFile( FileName, Section );
        }

        public static IniFile GetConfigurationIniFile()
        {
            // The folder is created beforehand so that later writes into PellanoEffects.ini have a
            // directory to go into.
            string Folder    = Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData )
                             + Path.DirectorySeparatorChar + PaintDotNet + Path.DirectorySeparatorChar;

            if ( !Directory.Exists( Folder ) )
            {
                Directory.CreateDirectory( Folder );
            }

            string FileName  = Folder + PellanoEffects + IniExtension;
            // Each plugin gets a section named after its assembly file, so several plugins can
            // share the one configuration file without clashing keys.
            string Section   = Path.GetFileNameWithoutExtension( Assembly.GetCallingAssembly().Location );

            return new IniFile( FileName, Section );
        }
    }
}
