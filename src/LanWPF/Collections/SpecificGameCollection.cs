using lanLib.Models;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LanWPF.Collections
{
    public class SpecificGameCollection : ObservableCollection<Game>
    {
        /// <summary>
        /// Replaces all items in the collection with the given game.
        /// </summary>
        public void CopyFrom(Game game)
        {
            Clear();
            Items.Add(game);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
