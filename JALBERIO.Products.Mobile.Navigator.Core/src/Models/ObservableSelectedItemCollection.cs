/*
 * Observable collection with an extra SelectedItem of type I, a plain property that is neither
 * checked against the items nor change-notified.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
	public class ObservableSelectedItemCollection< T, I> : ObservableCollection<T>
    {
        public ObservableSelectedItemCollection()
        {
        }

		public ObservableSelectedItemCollection(IEnumerable<T> coll) : base(coll)
		{
		}

		public ObservableSelectedItemCollection(List<T> coll) : base(coll)
		{
		}

		public I SelectedItem { get; set; }

	}
}
