// Stand-in for the host editor's API: save settings held as a property collection.
using PaintDotNet.PropertySystem;

namespace PaintDotNet
{
    public class PropertyBasedSaveConfigToken : SaveConfigToken
    {
        private readonly PropertyCollection properties;

        public PropertyBasedSaveConfigToken(PropertyCollection props)
        {
            properties = props.Clone();
        }

        public PropertyCollection Properties { get { return properties; } }

        public Property GetProperty(object propertyName)
        {
            return properties[propertyName];
        }

        public override object Clone()
        {
            return new PropertyBasedSaveConfigToken(properties);
        }
    }
}
