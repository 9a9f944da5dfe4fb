/*
 * Keeps games bindable and replaces them all through CopyFrom, notifying listeners once after the
 * copy.
 */
using lanLib.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;


namespace LanWPF.Collections
{
    public class GamesCollection : ObservableCollection<Game>
    {
        public void CopyFrom(IEnumerable<Game> games)
        {
            // Editing the inner Items list skips notifications, and empty input leaves the
            // collection empty but still signals the Reset below.
            this.Items.Clear();
            foreach (var game in games)
            {
                this.Items.Add(game);
            }

            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }       
    }
}
