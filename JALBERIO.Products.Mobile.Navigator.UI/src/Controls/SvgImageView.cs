/*
 * Loads an embedded SVG whenever ResourceId changes. It keeps only the text of each d attribute
 * and the viewBox, then triggers a repaint. Painting maps the viewBox onto the canvas with one
 * uniform scale, centres the result, and fills every parsed path with ImageColor. Strokes and
 * per-path colours in the file are not used. A change of ImageColor only repaints.
 */
using System.IO;
using System.Text.RegularExpressions;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    /// <summary>
    /// Draws the paths of an SVG embedded in this assembly (ResourceId is its manifest name),
    /// filled with ImageColor and scaled to fit the view.
    /// </summary>
    public class SvgImageView : BaseSKCanvasView
    {
        /// <summary>
        /// Any change reloads the image from the resource.
        /// </summary>
        public static readonly BindableProperty ResourceIdProperty = BindableProperty.Create(nameof(ResourceId), typeof(string), typeof(SvgImageView),
            propertyChanged: (bindable, oldValue, newValue) => ((SvgImageView)bindable).Load());
        public static readonly BindableProperty ImageColorProperty = BindableProperty.Create(nameof(ImageColor), typeof(Color), typeof(SvgImageView), Color.Black,
            propertyChanged: (bindable, oldValue, newValue) => ((SvgImageView)bindable).InvalidateSurface());

        /// <summary>
        /// Null or empty means there is nothing to draw.
        /// </summary>
        private string[] pathData;
        private SKRect viewBox;

        public string ResourceId
        {
            get => (string)GetValue(ResourceIdProperty);
            set => SetValue(ResourceIdProperty, value);
        }

        public Color ImageColor
        {
            get => (Color)GetValue(ImageColorProperty);
            set => SetValue(ImageColorProperty, value);
        }

        private void Load()
        {
            // This is cleared first, so a missing resource draws nothing rather than the previous
            // image.
            pathData = null;
            using (var stream = typeof(SvgImageView).Assembly.GetManifestResourceStream(ResourceId ?? string.Empty))
            {
                if (stream != null)
                {
                    var svg = new StreamReader(stream).ReadToEnd();
                    // Matches a d attribute preceded by whitespace on any element. Matches come in
                    // file order, so later paths are painted over earlier ones.
                    var matches = Regex.Matches(svg, "\\sd=\"([^\"]*)\"");
                    pathData = new string[matches.Count];
                    for (var i = 0; i < matches.Count; i++)
                    {
                        pathData[i] = matches[i].Groups[1].Value;
                    }
                    // The width and height groups accept no minus sign. A negative size or a
                    // missing viewBox gives an empty rect, and then nothing is painted.
                    var box = Regex.Match(svg, "viewBox=\"([-\\d.]+)[ ,]+([-\\d.]+)[ ,]+([\\d.]+)[ ,]+([\\d.]+)\"");
                    // InvariantCulture keeps "." as the decimal separator under any device locale.
                    viewBox = box.Success
                        ? SKRect.Create(float.Parse(box.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), float.Parse(box.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture), float.Parse(box.Groups[3].Value, System.Globalization.CultureInfo.InvariantCulture), float.Parse(box.Groups[4].Value, System.Globalization.CultureInfo.InvariantCulture))
                        : SKRect.Empty;
                }
            }
            InvalidateSurface();
        }

        protected override void DoPaintSurface(SKPaintSurfaceEventArgs e)
        {
            // Nothing is drawn when there are no paths or the viewBox has no positive area.
            if (pathData == null || pathData.Length == 0 || viewBox.Width <= 0 || viewBox.Height <= 0)
            {
                return;
            }
            var info = e.Info;
            // The smaller of the two ratios keeps the aspect ratio. For example, a 24x24 viewBox
            // on a 100x50 surface scales by min(4.17, 2.08), which is 2.08.
            var scale = System.Math.Min(info.Width / viewBox.Width, info.Height / viewBox.Height);
            var canvas = e.Surface.Canvas;
            // This centres the scaled box. In the example above, the x offset is (100 - 50) / 2 =
            // 25 and the y offset is 0.
            canvas.Translate((info.Width - viewBox.Width * scale) / 2, (info.Height - viewBox.Height * scale) / 2);
            canvas.Scale(scale);
            // This transform is applied last, so it works in viewBox units and moves the box's
            // origin to the centred corner.
            canvas.Translate(-viewBox.Left, -viewBox.Top);
            // Forms colour components run from 0 to 1, so multiplying by 255 gives a byte. For
            // example, 0.5 becomes 127.
            var color = new SKColor((byte)(ImageColor.R * 255), (byte)(ImageColor.G * 255), (byte)(ImageColor.B * 255), (byte)(ImageColor.A * 255));
            using (var paint = new SKPaint { Color = color, IsAntialias = true, Style = SKPaintStyle.Fill })
            {
                foreach (var data in pathData)
                {
                    using (var path = SKPath.ParseSvgPathData(data))
                    {
                        // A d value that fails to parse is skipped.
                        if (path != null)
                        {
                            canvas.DrawPath(path, paint);
                        }
                    }
                }
            }
        }
    }
}
