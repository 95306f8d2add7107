// Stand-in for SkiaSharp's Forms canvas: a view its owner paints in PaintSurface. The headless phone has no
// surface to draw on, so it never asks for a paint.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
    }

    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;
    }
}
