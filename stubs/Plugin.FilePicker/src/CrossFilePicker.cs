// Stands in for Plugin.FilePicker: a picker with no user; it returns null (the user cancelled) unless a test supplied a file.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;

namespace Plugin.FilePicker
{
    public static class CrossFilePicker
    {
        public static IFilePicker Current { get; set; } = new StandInFilePicker();
    }

    /// <summary>Each pick takes the next file a test queued in <see cref="Files"/>; with none, the pick is cancelled.</summary>
    public class StandInFilePicker : IFilePicker
    {
        public Queue<FileData> Files { get; } = new Queue<FileData>();

        public Task<FileData> PickFile(string[] allowedTypes = null)
        {
            lock (Files)
            {
                return Task.FromResult(Files.Count > 0 ? Files.Dequeue() : null);
            }
        }
    }
}

namespace Plugin.FilePicker.Abstractions
{
    public interface IFilePicker
    {
        Task<FileData> PickFile(string[] allowedTypes = null);
    }

    public class FileData
    {
        public FileData(string filePath, string fileName, byte[] dataArray)
        {
            FilePath = filePath;
            FileName = fileName;
            DataArray = dataArray;
        }

        public string FileName { get; set; }

        public string FilePath { get; set; }

        public byte[] DataArray { get; }
    }
}
