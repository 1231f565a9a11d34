using System;
using System.Collections.Generic;

namespace ImageShackUpload
{
    public class ProfileCollection : List<Profile>
    {
        /// <summary>
        /// Returns the first profile whose Name matches exactly, case-sensitively. Throws
        /// NullReferenceException when none matches.
        /// </summary>
        public Profile this[string name]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Name == name)
                        return this[i];
                }
                throw new System.NullReferenceException();
            }
        }
    }
}
