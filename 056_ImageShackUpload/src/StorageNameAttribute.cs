using System;

namespace ImageShackUpload
{
    /// <summary>
    /// Names the stored setting for a property when it differs from the property name, e.g.
    /// ServerPath is stored as "Server path".
    /// </summary>
    public class StorageNameAttribute : Attribute
    {
        public string StorageName;

        public StorageNameAttribute(string storageName)
        {
            this.StorageName = storageName;
        }
    }
}
