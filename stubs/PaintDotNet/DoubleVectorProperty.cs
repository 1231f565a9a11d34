// Stand-in for the host editor's API: a property holding a point (x, y) of doubles, each within
// its range.
using System;

namespace PaintDotNet.PropertySystem
{
    public sealed class DoubleVectorProperty : Property<Pair<double, double>>
    {
        public DoubleVectorProperty(object name, Pair<double, double> defaultValue, Pair<double, double> minValues, Pair<double, double> maxValues)
            : base(name, defaultValue, false)
        {
            MinValues = minValues;
            MaxValues = maxValues;
        }

        public Pair<double, double> MinValues { get; private set; }
        public Pair<double, double> MaxValues { get; private set; }

        protected override void Validate(object newValue)
        {
            Pair<double, double> v = (Pair<double, double>)newValue;
            if (v.First < MinValues.First || v.First > MaxValues.First || v.Second < MinValues.Second || v.Second > MaxValues.Second)
            {
                throw new ArgumentOutOfRangeException(Name, newValue, "must be within (" + MinValues.First + ", " + MinValues.Second + ") to (" + MaxValues.First + ", " + MaxValues.Second + ")");
            }
        }
    }
}
