// Stands in for Xamarin.Essentials on a host with no device: the file and media pickers return
// the file a test has queued with Pick, or null, as when the user cancels.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }
    }

    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public static class FilePicker
    {
        static readonly Queue<string> _picks = new Queue<string>();

        /// <summary>
        /// Queues the path that the next file, photo or camera pick answers with.
        /// </summary>
        public static void Pick(string fullPath)
        {
            lock (_picks)
                _picks.Enqueue(fullPath);
        }

        public static Task<FileResult> PickAsync(PickOptions options = null) => Task.FromResult(Next());

        internal static FileResult Next()
        {
            lock (_picks)
                return _picks.Count == 0 ? null : new FileResult(_picks.Dequeue());
        }
    }

    public static class MediaPicker
    {
        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Task.FromResult(FilePicker.Next());

        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Task.FromResult(FilePicker.Next());
    }
}
