/*
 * Holds contests for WPF binding, and CopyFrom swaps out the whole contents while raising one
 * change event instead of one per item.
 */
using lanLib.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LanWPF.Collections
{
    public class ContestsCollection : ObservableCollection<Contest>
    {
        public void CopyFrom(IEnumerable<Contest> contests)
        {
            this.Items.Clear();
            foreach (var contest in contests)
            {
                this.Items.Add(contest);
            }

            // The Items edits above raised no events, so this Reset makes bound views re-read the
            // whole list.
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
