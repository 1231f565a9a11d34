/*
 * Lists three equation forms: normal, parametric and polar, as a serializable enum.
 */
namespace DraleLia.Effects.Equations
{
    using System;

    [Serializable]
    public enum EquationType
    {
        Normal,
        Parametric,
        Polar
    }
}
