/*
 * Stores game genres for binding, and CopyFrom refills the list without events before raising a
 * single Reset.
 */
using lanLib.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LanWPF.Collections
{
    public class GenreCollection : ObservableCollection<GameGenre>
    {
        public void CopyFrom(IEnumerable<GameGenre> gameGenre)
        {
            this.Items.Clear();
            // Genres are added in the input's order, and duplicates are kept as given.
            foreach (var genre in gameGenre)
            {
                this.Items.Add(genre);
            }

            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
