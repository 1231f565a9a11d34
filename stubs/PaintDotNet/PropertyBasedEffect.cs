// Stand-in for the host editor's API: effects whose settings are a property collection, with a
// dialog generated from their ControlInfo.
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace PaintDotNet.Effects
{
    public class PropertyBasedEffectConfigToken : EffectConfigToken
    {
        private readonly PropertyCollection properties;

        public PropertyBasedEffectConfigToken(PropertyCollection props)
        {
            properties = props.Clone();
        }

        protected PropertyBasedEffectConfigToken(PropertyBasedEffectConfigToken copyMe)
            : base(copyMe)
        {
            properties = copyMe.properties.Clone();
        }

        public PropertyCollection Properties { get { return properties; } }
        public IEnumerable<string> PropertyNames { get { return properties.PropertyNames; } }

        public Property GetProperty(object propertyName)
        {
            return properties[propertyName];
        }

        public T GetProperty<T>(object propertyName)
            where T : Property
        {
            return (T)properties[propertyName];
        }

        public void SetPropertyValue(object propertyName, object newValue)
        {
            properties[propertyName].Value = newValue;
        }

        public override object Clone()
        {
            return new PropertyBasedEffectConfigToken(this);
        }
    }

    public abstract class PropertyBasedEffect : Effect<PropertyBasedEffectConfigToken>
    {
        protected PropertyBasedEffect(string name, Image image, string subMenuName, EffectFlags flags)
            : base(name, image, subMenuName, flags)
        {
        }

        public PropertyCollection CreatePropertyCollection()
        {
            return OnCreatePropertyCollection();
        }

        protected abstract PropertyCollection OnCreatePropertyCollection();

        public static ControlInfo CreateDefaultConfigUI(IEnumerable<Property> props)
        {
            return new ControlInfo(props);
        }

        protected virtual ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            return CreateDefaultConfigUI(props);
        }

        protected virtual void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
        }

        public override EffectConfigDialog CreateConfigDialog()
        {
            PropertyCollection props = CreatePropertyCollection();
            ControlInfo configUI = OnCreateConfigUI(props);
            PropertyCollection windowProps = new PropertyCollection(new Property[]
            {
                new StringProperty(ControlInfoPropertyNames.WindowTitle, Name)
            });
            OnCustomizeConfigUIWindowProperties(windowProps);
            return new PropertyBasedEffectConfigDialog(props, configUI, (string)windowProps[ControlInfoPropertyNames.WindowTitle].Value);
        }
    }
}
