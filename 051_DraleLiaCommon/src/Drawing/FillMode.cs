namespace DraleLia.Common.Drawing {
    using System;

    /// <summary>
    /// Serializable, so keep the member order stable. Members choose tiling or stretching.
    /// </summary>
    [Serializable()]
    public enum FillMode {
	    Tile,
	    Stretch
	}
}
