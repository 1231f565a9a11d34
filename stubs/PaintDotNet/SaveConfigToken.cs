// Stand-in for the host editor's API: the settings of one save.
using System;

namespace PaintDotNet
{
    public class SaveConfigToken : ICloneable
    {
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
