using System.Collections.Generic;
using System.Drawing;

namespace DraleLia.Common.Drawing
{
    public partial class ColorComparer : IComparer<Color>, System.Collections.IComparer
    {
        /// <summary>
        /// Implements both the generic and the non-generic IComparer, so it serves typed and
        /// untyped sorts.
        /// </summary>
        public ColorComparer()
            : base()
        {

        }
    }
}
