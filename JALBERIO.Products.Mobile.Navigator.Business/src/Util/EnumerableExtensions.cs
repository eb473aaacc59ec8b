using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JALBERIO.Products.Mobile.Navigator.Business.Util
{
    // Sometimes you need to track positions of elements within lists 
    // while enumerating them.
    public static class EnumerableExtensions
    {
        /// <summary>
        /// A null source gives an empty sequence instead of throwing. Indexes start at 0.
        /// </summary>
        public static IEnumerable<(T item, int index)> WithIndex<T>(this IEnumerable<T> self) =>
                self?.Select((item, index) => (item, index)) ?? new List<(T item, int index)>();

        public static ObservableCollection<T> ToObservable<T>(this IEnumerable<T> enumerable)
        {
            return enumerable != null ? new ObservableCollection<T>(enumerable) : new ObservableCollection<T>();
        }

        /// <summary>
        /// Deep-copies by calling Clone on each element. Null elements stay null, and a null list
        /// returns null.
        /// </summary>
        public static List<T> Clone<T>(List<T> listToClone) where T : System.ICloneable
        {
            if (listToClone == null) return null;
            var item = listToClone.Select(item => (T)item?.Clone())?.ToList();
            return item;
        }

        // Determines whether a sequence is null or contains no elements.
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            if (enumerable == null) return true;
            // Any() only reads the first element, so a lazy sequence is not fully enumerated.
            return !enumerable.Any();
        }
    }
}
