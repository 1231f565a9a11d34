// Stand-in for the host editor's API: a document's layers, bottom first.
using System.Collections;

namespace PaintDotNet
{
    public class LayerList : ArrayList
    {
    }
}
