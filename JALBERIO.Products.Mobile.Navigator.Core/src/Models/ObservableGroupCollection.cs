/*
 * Observable collection built from one LINQ group; it copies the group's elements and keeps the
 * group key as Key.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
	public class ObservableGroupCollection< S, T> : ObservableCollection<T>
    {
		
		public ObservableGroupCollection(IGrouping<S, T> group) : base(group)
		{
			
			this.Key = group.Key;
        }

		public S Key { private set; get; }

	}
}
