// Stands in for Octane.Xamarin.Forms.VideoPlayer: a video view that keeps its source and settings (no media is played here).
using System;

namespace Octane.Xamarin.Forms.VideoPlayer
{
    /// <summary>
    /// Unlike the library's player, nothing here renders or plays the source: AutoPlay starts
    /// nothing, and IsLoading changes only when code sets it.
    /// </summary>
    public class VideoPlayer : global::Xamarin.Forms.View
    {
        public static readonly global::Xamarin.Forms.BindableProperty SourceProperty =
            global::Xamarin.Forms.BindableProperty.Create(nameof(Source), typeof(VideoSource), typeof(VideoPlayer));

        public static readonly global::Xamarin.Forms.BindableProperty AutoPlayProperty =
            global::Xamarin.Forms.BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(VideoPlayer), false);

        public static readonly global::Xamarin.Forms.BindableProperty FillModeProperty =
            global::Xamarin.Forms.BindableProperty.Create(nameof(FillMode), typeof(FillMode), typeof(VideoPlayer), FillMode.ResizeAspect);

        public static readonly global::Xamarin.Forms.BindableProperty IsLoadingProperty =
            global::Xamarin.Forms.BindableProperty.Create(nameof(IsLoading), typeof(bool), typeof(VideoPlayer), false);

        public VideoSource Source
        {
            get { return (VideoSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        public FillMode FillMode
        {
            get { return (FillMode)GetValue(FillModeProperty); }
            set { SetValue(FillModeProperty, value); }
        }

        public bool IsLoading
        {
            get { return (bool)GetValue(IsLoadingProperty); }
            set { SetValue(IsLoadingProperty, value); }
        }
    }

    public enum FillMode
    {
        ResizeAspect,
        ResizeAspectFill,
        Resize
    }

    public abstract class VideoSource
    {
        public static VideoSource FromUri(string uri)
        {
            return new UriVideoSource { Uri = uri };
        }
    }

    public class UriVideoSource : VideoSource
    {
        public string Uri { get; set; }
    }
}
