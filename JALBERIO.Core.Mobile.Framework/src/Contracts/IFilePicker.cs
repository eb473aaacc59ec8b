using System.Threading.Tasks;

namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    public interface IFilePicker
    {
        /// <summary>
        /// The path of the chosen file, or null when nothing is picked.
        /// </summary>
        Task<string> SelectFile();
    }
}
