/*
 * Replaces an observable collection's contents in place. It clears the collection, then adds each
 * element of the given sequence, all under a lock on the collection instance.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JALBERIO.Products.Mobile.Navigator.Core.Extensions
{
    public static class ObservableCollectionExtension
    {
        public static void Replace<T>(this ObservableCollection<T> coll, IEnumerable<T> collection)
        {
            lock (coll)
            {
                // Clear raises one reset notification, and each following Add raises its own add
                // notification.
                coll.Clear();

                foreach (var elem in collection)
                {
                    coll.Add(elem);
                }
            }
        }
    }
}
