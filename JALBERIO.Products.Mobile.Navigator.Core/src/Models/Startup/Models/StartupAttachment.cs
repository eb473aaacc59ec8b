/*
 * Describes a file attached to a startup form. The parameterless constructor marks an empty slot.
 * The name and file constructor marks a real attachment, assigns a new UniqueId and takes the
 * extension from the file name, for example ".jpg" for "photo.jpg".
 */
using System;
using System.IO;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models
{
    public class StartupAttachment
    {
        public Guid UniqueId { get; set; }
        public string FileExtension { get; set; }
        public Action CancelTask;
        public DocumentDetail docDeatils;
        public StartupAttachment()
        {
            HasAttachment = false;
        }
        public StartupAttachment(string name, string fileName)
        {
            HasAttachment = true;
            FileName = fileName;
            Name = name;
            UniqueId = Guid.NewGuid();
            FileExtension = Path.GetExtension(fileName);
        }
        public string Name { get; set; }
        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                // IsLocal records whether the file existed at the moment of assignment and is not
                // refreshed afterwards.
                IsLocal = File.Exists(value);
            }
        }
        public string Note { get; set; }
        public bool IsLocal { get; set; }
        public bool HasAttachment { get; set; }
        public bool Deleted { get; set; }

    }
}
