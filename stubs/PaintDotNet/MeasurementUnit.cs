// Stand-in for the host editor's API: the units rulers and sizes are shown in.
namespace PaintDotNet
{
    public enum MeasurementUnit
    {
        Pixel = 1
    }
}
