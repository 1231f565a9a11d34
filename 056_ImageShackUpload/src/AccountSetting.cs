using System;
using System.Collections.Generic;

namespace ImageShackUpload
{
    /// <summary>
    /// Name/value pairs kept in insertion order and looked up by name.
    /// </summary>
    public class AccountSettingList : List <AccountSettingObj>
    {
        public AccountSettingList ()
        {

        }

        /// <summary>
        /// Names are compared exactly and case-sensitively. Get throws ApplicationException when
        /// the name is absent. Set replaces the first match, or appends when there is none.
        /// </summary>
        public AccountSettingObj this [string name]
        {
            get
            {
                for (int i=0; i<this.Count; i++)
                {
                    if (this[i].Name == name)
                    {
                        return this[i];
                    }
                }
                throw new ApplicationException ();
            }

            set
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].Name == name)
                    {
                        this[i] = value;
                        return;
                    }
                }
                this.Add (value);
            }
        }

    }


    public class AccountSettingObj
    {
        public string Name;
        public string Value;

        public AccountSettingObj (string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }
    }
}
