// Stands in for Plugin.Media: a camera and gallery with no user; each returns null (the user cancelled) unless a test supplied a file.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; set; } = new StandInMedia();
    }

    /// <summary>Photos taken or picked come from <see cref="Photos"/>, queued by a test.</summary>
    public class StandInMedia : IMedia
    {
        public Queue<MediaFile> Photos { get; } = new Queue<MediaFile>();

        public bool IsCameraAvailable { get; set; } = true;

        public bool IsTakePhotoSupported { get; set; } = true;

        public bool IsPickPhotoSupported { get; set; } = true;

        /// <summary>
        /// No camera opens and the options are ignored; the next queued file comes back, or null as
        /// if the user cancelled.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            return Task.FromResult(Next());
        }

        /// <summary>
        /// PhotoSize and CompressionQuality are ignored, unlike Plugin.Media, which resizes and
        /// compresses the picked photo by them.
        /// </summary>
        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            return Task.FromResult(Next());
        }

        private MediaFile Next()
        {
            lock (Photos)
            {
                return Photos.Count > 0 ? Photos.Dequeue() : null;
            }
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        bool IsCameraAvailable { get; }

        bool IsTakePhotoSupported { get; }

        bool IsPickPhotoSupported { get; }

        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);

        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }

    public class StoreCameraMediaOptions
    {
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;

        public int CompressionQuality { get; set; } = 100;
    }

    public enum PhotoSize
    {
        Small,
        Medium,
        Large,
        Full,
        Custom,
        MaxWidthHeight
    }

    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
