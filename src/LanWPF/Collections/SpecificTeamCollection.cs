/*
 * Holds just the one team passed to CopyFrom, replacing any earlier contents, for bound views.
 */
using lanLib.Models;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LanWPF.Collections
{
    public class SpecificTeamCollection : ObservableCollection<Team>
    {
        public void CopyFrom(Team team)
        {
            this.Clear();        
                // Items skips per-item events; the Reset below notifies listeners.
                this.Items.Add(team);           
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
