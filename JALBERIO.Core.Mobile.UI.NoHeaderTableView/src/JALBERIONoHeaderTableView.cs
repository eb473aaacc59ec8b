/*
 * Subclasses the Xamarin.Forms TableView without adding behavior of its own.
 */
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.NoHeaderTableView
{
    public class JALBERIONoHeaderTableView : TableView
    {
        /// <summary>
        /// Only runs the parameterless TableView base constructor.
        /// </summary>
        public JALBERIONoHeaderTableView()
        {            
        }
    }
}
