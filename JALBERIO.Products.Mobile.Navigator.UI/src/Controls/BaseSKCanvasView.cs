/*
 * Base for SkiaSharp canvas views that gives every paint a cleared, transparent canvas and then
 * hands drawing to subclasses through DoPaintSurface; it also repaints whenever visibility
 * changes.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    public abstract class BaseSKCanvasView : SKCanvasView
    {
        protected BaseSKCanvasView()
        {
            BackgroundColor = Color.Transparent;
        }

        protected sealed override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            if (e.Surface is null)
                return;

            e.Surface.Canvas.Clear(SKColors.Transparent);
            // Resetting the matrix means each DoPaintSurface call starts from the identity
            // transform, whatever transform earlier drawing left behind.
            e.Surface.Canvas.ResetMatrix();
            base.OnPaintSurface(e);

            DoPaintSurface(e);
        }

        protected abstract void DoPaintSurface(SKPaintSurfaceEventArgs skPaintSurfaceEventArgs);

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName != nameof(IsVisible))
                return;
            InvalidateSurface();
        }
    }
}
