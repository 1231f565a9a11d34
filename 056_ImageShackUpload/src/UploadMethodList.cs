using System;
using System.Collections.Generic;

namespace ImageShackUpload
{
    public class UploadMethodList : List<UploadMethod>
    {
        // Functions

        public UploadMethod this[string name]
        {
            // The first exact, case-sensitive Name match wins; an unknown name throws
            // InvalidOperationException.
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Name == name)
                        return this[i];
                }
                throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Names come back in list order.
        /// </summary>
        public List<string> Names
        {
            get
            {
                List<string> names = new List<string>();
                for (int i = 0; i < this.Count; i++)
                {
                    names.Add(this[i].Name);
                }
                return names;
            }
        }
    }
}
