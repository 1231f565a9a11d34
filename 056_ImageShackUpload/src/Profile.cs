using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ImageShackUpload
{
    public class Profile
    {
        public string Ident, Name;
        public string Method;
        public int LoadPosition; // Diffrent from ident as this one is user changeable
        public bool UseAccount;
        public AccountSettingList AccountSettings;

        /// <summary>
        /// A new profile gets a fresh GUID ident and the first enabled upload method, so at least
        /// one method must be enabled.
        /// </summary>
        public Profile() {
			Ident = Guid.NewGuid().ToString();
        	Name = "Untitled Profile";
            Method = UploadMethod.AvailableMethods[0].Name;
			UseAccount = true;
			AccountSettings = new AccountSettingList();
        }

		/// <summary>
		/// The index is stored as "pos", and Load reads it back as LoadPosition.
		/// </summary>
		public void Save(int index) {
			RegistryKey profilesKey = ProfileData.FindCreateKey(ProfileData.ProfilesKey, Ident);
			profilesKey.SetValue("name", Name);
			profilesKey.SetValue("method", Method);
			profilesKey.SetValue("pos", index, RegistryValueKind.DWord);

			// Load sets UseAccount from whether the Account subkey exists, so the subkey must be
			// removed when accounts are off.
			if (UseAccount)
			{
				RegistryKey accountRegKey = ProfileData.FindCreateKey(profilesKey, "Account");
				for (int i = 0; i < AccountSettings.Count; i++)
				{
					accountRegKey.SetValue(AccountSettings[i].Name, AccountSettings[i].Value);
				}
			}
			else
			{
				ProfileData.FindDeleteKey(profilesKey, "Account");
			}
        }

        public static Profile Load(string ident)
        {
            var toRet = new Profile();
            // Loading an unknown ident creates its key and returns the defaults below.
            var profilesKey = ProfileData.FindCreateKey(ProfileData.ProfilesKey, ident);
            toRet.Ident = ident;
            toRet.Name = (string)profilesKey.GetValue("name", "Untitled");
            toRet.Method = (string)profilesKey.GetValue("method", "ImageShack");
            // "pos" is written as a DWord, so the boxed value unboxes to int.
            toRet.LoadPosition = (int)profilesKey.GetValue("pos", 0);
            toRet.UseAccount = false;

            RegistryKey accountKey = ProfileData.FindKey(profilesKey, "Account");
            if (accountKey != null)
            {
                toRet.UseAccount = true;
                string[] accountProperties = accountKey.GetValueNames();
                for (int i = 0; i < accountProperties.Length; i++)
                {
                    // Every Account value must be a string; any other registry type fails this
                    // cast.
                    toRet.AccountSettings.Add(new AccountSettingObj(accountProperties[i], (string)accountKey.GetValue(accountProperties[i])));
                }
            }

            return toRet;
        }

        public static ProfileCollection LoadProfileArray()
        {
            string[] idents = ProfileData.ProfilesKey.GetSubKeyNames();
            Profile[] rawList = new Profile[idents.Length];
            for (int i = 0; i < idents.Length; i++)
            {
                rawList[i] = Load(idents[i]);
            }
            // Fix up the profile order
            int[] orderList = new int[rawList.Length];
            for (int i = 0; i < orderList.Length; i++)
            {
                orderList[i] = rawList[i].LoadPosition;
            }
            // Sorts profiles by stored position. Profiles with the same position end up in no
            // defined order.
            Array.Sort(orderList, rawList);
            // Collect and return
            ProfileCollection toRet = new ProfileCollection();
            toRet.AddRange(rawList);
            return toRet;
        }
		
		public static void SaveProfileArray(ProfileCollection profileCollection) {
			// Clears all subkeys first so removed profiles disappear, then renumbers positions
			// 0..n-1 in list order.
			ProfileData.DeleteAllProfiles();
			for(int i=0; i<profileCollection.Count; i++) {
				profileCollection[i].Save(i);
			}
		}
    }
}
