// Stand-in for the host editor's API: how a file type reports save progress.
using System;

namespace PaintDotNet
{
    public delegate void ProgressEventHandler(object sender, EventArgs e);
}
