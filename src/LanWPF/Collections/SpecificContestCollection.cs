/*
 * Wraps a single contest in a bindable collection so it can be shown through a collection binding.
 */
using lanLib.Models;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LanWPF.Collections
{
    public class SpecificContestCollection : ObservableCollection<Contest>
    {
        public void CopyFrom(Contest contest)
        {
            // Clear raises its own Reset, so listeners see two resets per call.
            this.Clear();
            this.Items.Add(contest);
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
