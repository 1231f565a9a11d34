// Stand-in for the host editor's API: how a property-based effect describes the controls of its
// generated dialog.
using System;
using System.Collections.Generic;
using System.Linq;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.IndirectUI
{
    public enum ControlInfoPropertyNames
    {
        DisplayName,
        Description,
        ShowHeaderLine,
        SliderLargeChange,
        SliderSmallChange,
        SliderLargeChangeX,
        SliderSmallChangeX,
        SliderLargeChangeY,
        SliderSmallChangeY,
        UpDownIncrement,
        UpDownIncrementX,
        UpDownIncrementY,
        DecimalPlaces,
        StaticImageUnderlay,
        ShowUpDown,
        ShowUpDownControl,
        WindowTitle
    }

    public enum PropertyControlType
    {
        Slider,
        CheckBox,
        DropDown,
        RadioButton,
        TextBox,
        ColorWheel,
        AngleChooser,
        PanAndSlider
    }

    /// <summary>The control chosen for one property, with its settings (display name, steps, ...).</summary>
    public sealed class PropertyControlInfo
    {
        private readonly Dictionary<ControlInfoPropertyNames, object> values = new Dictionary<ControlInfoPropertyNames, object>();
        private readonly Dictionary<object, string> valueDisplayNames = new Dictionary<object, string>();

        internal PropertyControlInfo(Property property)
        {
            Property = property;
            ControlType = DefaultControlType(property);
        }

        public Property Property { get; private set; }
        public PropertyControlType ControlType { get; set; }

        private static PropertyControlType DefaultControlType(Property property)
        {
            if (property is BooleanProperty) return PropertyControlType.CheckBox;
            if (property is StaticListChoiceProperty) return PropertyControlType.DropDown;
            if (property is StringProperty) return PropertyControlType.TextBox;
            return PropertyControlType.Slider;
        }

        public void SetValue(ControlInfoPropertyNames name, object value)
        {
            values[name] = value;
        }

        public object GetValue(ControlInfoPropertyNames name)
        {
            object value;
            return values.TryGetValue(name, out value) ? value : null;
        }

        public void SetValueDisplayName(object value, string displayName)
        {
            valueDisplayNames[value] = displayName;
        }

        public string GetValueDisplayName(object value)
        {
            string name;
            return valueDisplayNames.TryGetValue(value, out name) ? name : value.ToString();
        }
    }

    public sealed class ControlInfo
    {
        private readonly List<PropertyControlInfo> controls;

        internal ControlInfo(IEnumerable<Property> properties)
        {
            controls = properties.Select(p => new PropertyControlInfo(p)).ToList();
        }

        public IEnumerable<PropertyControlInfo> Controls { get { return controls; } }

        public PropertyControlInfo FindControlForPropertyName(object propertyName)
        {
            string name = propertyName.ToString();
            return controls.FirstOrDefault(c => c.Property.Name == name);
        }

        public void SetPropertyControlValue(object propertyName, ControlInfoPropertyNames controlPropertyName, object value)
        {
            Find(propertyName).SetValue(controlPropertyName, value);
        }

        public void SetPropertyControlType(object propertyName, PropertyControlType controlType)
        {
            Find(propertyName).ControlType = controlType;
        }

        private PropertyControlInfo Find(object propertyName)
        {
            PropertyControlInfo info = FindControlForPropertyName(propertyName);
            if (info == null)
            {
                throw new KeyNotFoundException("There is no property named " + propertyName);
            }
            return info;
        }
    }
}
