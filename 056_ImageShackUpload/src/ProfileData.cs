using Microsoft.Win32;

namespace ImageShackUpload
{
    /// <summary>
    /// Each property opens a new writable key every time it is read, creating missing keys under
    /// HKCU\SOFTWARE.
    /// </summary>
    public static class ProfileData
    {
        public static RegistryKey ProfilesKey
        {
            get { return FindCreateKey(ISURegKey, "Profiles"); }
        }

        public static RegistryKey QualityKey
        {
            get { return FindCreateKey(ProfilesKey, "Quality"); }
        }

        public static RegistryKey ISURegKey
        {
            get { return FindCreateKey(SoftwareKey, "IXROLIATO"); }
        }

        public static RegistryKey SoftwareKey
        {
            get { return Registry.CurrentUser.OpenSubKey("SOFTWARE", true); }
        }

        /// <summary>
        /// The case-insensitive lookup runs first, so an existing key with different casing is
        /// reused rather than duplicated.
        /// </summary>
        public static RegistryKey FindCreateKey(RegistryKey parent, string name)
        {
            RegistryKey tmpKey = FindKey(parent, name);
            if (tmpKey != null) 
                return tmpKey;

            return parent.CreateSubKey(name, RegistryKeyPermissionCheck.ReadWriteSubTree);
        }

        /// <summary>
        /// Returns true only if a matching key existed and was deleted together with its whole
        /// subtree.
        /// </summary>
        public static bool FindDeleteKey(RegistryKey parent, string name)
        {
			if (FindKey(parent, name) != null) { 
				parent.DeleteSubKeyTree(name);
				return true;
			}
			return false;
        }

        public static RegistryKey FindKey(RegistryKey parent, string name)
        {
            string[] subKeyNames = parent.GetSubKeyNames();
            for (int s = 0; s < subKeyNames.Length; s++) {
                // Key names are case-insensitive (Mono's registry lists them in lower case).
                if (string.Equals(subKeyNames[s], name, System.StringComparison.OrdinalIgnoreCase)) {
                    return parent.OpenSubKey(subKeyNames[s], true);
                }
            }
            return null;
        }

		/// <summary>
		/// Removes every subkey of Profiles, whatever its name.
		/// </summary>
		public static void DeleteAllProfiles() {
			RegistryKey baseKey = ProfilesKey;
			string[] profiles = baseKey.GetSubKeyNames();
			for(int t=0; t<profiles.Length; t++) {
				FindDeleteKey(baseKey, profiles[t]);
			}
		}
    }
}
