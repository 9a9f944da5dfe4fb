/*
 * Holds teams for binding, and CopyFrom replaces them all and signals once.
 */
using lanLib.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LanWPF.Collections
{
    public class TeamsCollection : ObservableCollection<Team>
    {
        public void CopyFrom(IEnumerable<Team> teams)
        {
            // Clearing and filling Items directly avoids per-item events, and the Reset at the end
            // covers them.
            this.Items.Clear();
            foreach (var team in teams)
            {
                this.Items.Add(team);
            }

            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
