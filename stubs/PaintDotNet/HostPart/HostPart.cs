// Stand-in for the host editor's API: the editor ships its API in several assemblies
// (PaintDotNet.Core, .Base, .Data, .SystemLayer beside PaintDotNet.Effects), and plug-in code
// compiled at run time references them by file name (054 Equations). Here the whole API is in
// PaintDotNet.Effects.dll, so each of the others is built from this file as an empty assembly.
