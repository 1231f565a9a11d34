// Stand-in for the host editor's API: typed, named properties that make up a property-based
// effect's settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PaintDotNet.PropertySystem
{
    public abstract class Property : ICloneable
    {
        private object value;

        protected Property(object name, object defaultValue, bool readOnly)
        {
            Name = name.ToString();
            DefaultValue = defaultValue;
            this.value = defaultValue;
            ReadOnly = readOnly;
        }

        public string Name { get; private set; }
        public object DefaultValue { get; private set; }
        public bool ReadOnly { get; set; }
        public abstract Type ValueType { get; }

        public event EventHandler ValueChanged;

        public object Value
        {
            get { return value; }
            set
            {
                // ReadOnly is not checked here, while the host refuses a new value for a read-only
                // property.
                object coerced = Coerce(value);
                Validate(coerced);
                if (!Equals(this.value, coerced))
                {
                    this.value = coerced;
                    if (ValueChanged != null)
                    {
                        ValueChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>Turns a value of a related type (an int for a double, say) into this property's type.</summary>
        protected virtual object Coerce(object newValue)
        {
            if (newValue != null && !ValueType.IsInstanceOfType(newValue) && newValue is IConvertible)
            {
                return Convert.ChangeType(newValue, ValueType, System.Globalization.CultureInfo.InvariantCulture);
            }
            return newValue;
        }

        /// <summary>Throws when the value is not one this property may take.</summary>
        protected virtual void Validate(object newValue)
        {
        }

        public Property Clone()
        {
            Property copy = (Property)MemberwiseClone();
            copy.ValueChanged = null;
            return copy;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    public abstract class Property<T> : Property
    {
        protected Property(object name, T defaultValue, bool readOnly)
            : base(name, defaultValue, readOnly)
        {
        }

        public override Type ValueType { get { return typeof(T); } }

        public new T Value
        {
            get { return (T)base.Value; }
            set { base.Value = value; }
        }

        public new T DefaultValue { get { return (T)base.DefaultValue; } }
    }

    public abstract class ScalarProperty<T> : Property<T>
        where T : struct, IComparable<T>
    {
        protected ScalarProperty(object name, T defaultValue, T minValue, T maxValue, bool readOnly)
            : base(name, defaultValue, readOnly)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public T MinValue { get; private set; }
        public T MaxValue { get; private set; }

        protected override void Validate(object newValue)
        {
            T v = (T)newValue;
            if (v.CompareTo(MinValue) < 0 || v.CompareTo(MaxValue) > 0)
            {
                throw new ArgumentOutOfRangeException(Name, newValue, "must be from " + MinValue + " to " + MaxValue);
            }
        }
    }

    public sealed class Int32Property : ScalarProperty<int>
    {
        public Int32Property(object name)
            : this(name, 0)
        {
        }

        public Int32Property(object name, int defaultValue)
            : this(name, defaultValue, int.MinValue, int.MaxValue)
        {
        }

        public Int32Property(object name, int defaultValue, int minValue, int maxValue)
            : this(name, defaultValue, minValue, maxValue, false)
        {
        }

        public Int32Property(object name, int defaultValue, int minValue, int maxValue, bool readOnly)
            : base(name, defaultValue, minValue, maxValue, readOnly)
        {
        }
    }

    public sealed class DoubleProperty : ScalarProperty<double>
    {
        public DoubleProperty(object name)
            : this(name, 0)
        {
        }

        public DoubleProperty(object name, double defaultValue)
            : this(name, defaultValue, double.MinValue, double.MaxValue)
        {
        }

        public DoubleProperty(object name, double defaultValue, double minValue, double maxValue)
            : this(name, defaultValue, minValue, maxValue, false)
        {
        }

        public DoubleProperty(object name, double defaultValue, double minValue, double maxValue, bool readOnly)
            : base(name, defaultValue, minValue, maxValue, readOnly)
        {
        }
    }

    public sealed class BooleanProperty : Property<bool>
    {
        public BooleanProperty(object name)
            : this(name, false)
        {
        }

        public BooleanProperty(object name, bool defaultValue)
            : this(name, defaultValue, false)
        {
        }

        public BooleanProperty(object name, bool defaultValue, bool readOnly)
            : base(name, defaultValue, readOnly)
        {
        }
    }

    public sealed class StringProperty : Property<string>
    {
        public StringProperty(object name)
            : this(name, string.Empty)
        {
        }

        public StringProperty(object name, string defaultValue)
            : this(name, defaultValue, 32767)
        {
        }

        public StringProperty(object name, string defaultValue, int maxLength)
            : this(name, defaultValue, maxLength, false)
        {
        }

        public StringProperty(object name, string defaultValue, int maxLength, bool readOnly)
            : base(name, defaultValue, readOnly)
        {
            MaxLength = maxLength;
        }

        public int MaxLength { get; private set; }

        protected override void Validate(object newValue)
        {
            if (newValue == null || ((string)newValue).Length > MaxLength)
            {
                throw new ArgumentOutOfRangeException(Name, newValue, "must be a string of at most " + MaxLength + " characters");
            }
        }
    }

    /// <summary>One value out of a fixed list (for enums, the enum's members in declared order).</summary>
    public sealed class StaticListChoiceProperty : Property<object>
    {
        public StaticListChoiceProperty(object name, object[] valueChoices)
            : this(name, valueChoices, 0)
        {
        }

        public StaticListChoiceProperty(object name, object[] valueChoices, int defaultChoiceIndex)
            : this(name, valueChoices, defaultChoiceIndex, false)
        {
        }

        public StaticListChoiceProperty(object name, object[] valueChoices, int defaultChoiceIndex, bool readOnly)
            : base(name, valueChoices[defaultChoiceIndex], readOnly)
        {
            ValueChoices = (object[])valueChoices.Clone();
        }

        public object[] ValueChoices { get; private set; }

        public override Type ValueType { get { return ValueChoices[0].GetType(); } }

        public static StaticListChoiceProperty CreateForEnum<TEnum>(object name, TEnum defaultValue, bool readOnly)
            where TEnum : struct
        {
            object[] choices = Enum.GetValues(typeof(TEnum)).Cast<object>().ToArray();
            return new StaticListChoiceProperty(name, choices, Array.IndexOf(choices, defaultValue), readOnly);
        }

        protected override object Coerce(object newValue)
        {
            foreach (object choice in ValueChoices)
            {
                if (Equals(choice, newValue) || (newValue is string && choice.ToString() == (string)newValue))
                {
                    return choice;
                }
            }
            return newValue;
        }

        protected override void Validate(object newValue)
        {
            if (Array.IndexOf(ValueChoices, newValue) < 0)
            {
                throw new ArgumentOutOfRangeException(Name, newValue, "is not one of the choices");
            }
        }
    }

    public class PropertyCollection : IEnumerable<Property>, ICloneable
    {
        private readonly List<Property> properties;

        public PropertyCollection(IEnumerable<Property> properties)
        {
            this.properties = properties.ToList();
        }

        public Property this[object propertyName]
        {
            get
            {
                string name = propertyName.ToString();
                Property found = properties.FirstOrDefault(p => p.Name == name);
                if (found == null)
                {
                    throw new KeyNotFoundException("There is no property named " + name);
                }
                return found;
            }
        }

        public int Count { get { return properties.Count; } }
        public IEnumerable<Property> Properties { get { return properties; } }
        public IEnumerable<string> PropertyNames { get { return properties.Select(p => p.Name); } }

        public PropertyCollection Clone()
        {
            return new PropertyCollection(properties.Select(p => p.Clone()));
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public IEnumerator<Property> GetEnumerator()
        {
            return properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
