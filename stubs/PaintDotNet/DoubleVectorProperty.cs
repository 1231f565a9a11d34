// Stand-in for the host editor's API: a property whose value is a 2-D vector of doubles (x, y),
// each axis within its own range.
using System;

namespace PaintDotNet.PropertySystem
{
    public sealed class DoubleVectorProperty : Property<Pair<double, double>>
    {
        public DoubleVectorProperty(object name, Pair<double, double> defaultValue, Pair<double, double> minValues, Pair<double, double> maxValues)
            : this(name, defaultValue, minValues, maxValues, false)
        {
        }

        public DoubleVectorProperty(object name, Pair<double, double> defaultValue, Pair<double, double> minValues, Pair<double, double> maxValues, bool readOnly)
            : base(name, defaultValue, readOnly)
        {
            MinValue = minValues;
            MaxValue = maxValues;
        }

        public Pair<double, double> MinValue { get; private set; }
        public Pair<double, double> MaxValue { get; private set; }

        protected override void Validate(object newValue)
        {
            Pair<double, double> v = (Pair<double, double>)newValue;
            if (v.First < MinValue.First || v.First > MaxValue.First || v.Second < MinValue.Second || v.Second > MaxValue.Second)
            {
                throw new ArgumentOutOfRangeException(Name, newValue, "must be from (" + MinValue + ") to (" + MaxValue + ")");
            }
        }
    }
}
