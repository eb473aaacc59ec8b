/*
 * Scales its single Content view with pinch gestures and keeps the scale between 1 and 4. The
 * scale carries over from one gesture to the next, and each gesture zooms around the point where
 * the pinch began.
 */
using System;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    /// <summary>
    /// Lets the user zoom its content with a pinch, between 1x and 4x, around the pinch point.
    /// </summary>
    public class PinchToZoomController : ContentView
    {
        /// <summary>
        /// currentScale carries the zoom across gestures. startScale is the weight applied to each
        /// update of the current gesture.
        /// </summary>
        private double currentScale = 1;
        private double startScale = 1;

        public PinchToZoomController()
        {
            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinch);
        }

        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (Content == null)
            {
                return;
            }
            switch (e.Status)
            {
                case GestureStatus.Started:
                    startScale = Content.Scale;
                    // ScaleOrigin and Anchor are both proportional to the view's size, so the zoom
                    // centres on the pinch point.
                    Content.AnchorX = e.ScaleOrigin.X;
                    Content.AnchorY = e.ScaleOrigin.Y;
                    break;
                case GestureStatus.Running:
                    // Each update adds the pinch delta, weighted by the start scale, and then
                    // clamps the result. For example, with startScale at 2, an update of 1.1
                    // raises the scale from 2 to 2.2, and a long pinch stops at 4.
                    currentScale = Math.Min(4, Math.Max(1, currentScale + (e.Scale - 1) * startScale));
                    Content.Scale = currentScale;
                    break;
                case GestureStatus.Completed:
                    // The final scale becomes the weight for the next gesture, although Started
                    // also resets it from Content.Scale.
                    startScale = currentScale;
                    break;
            }
        }
    }
}
