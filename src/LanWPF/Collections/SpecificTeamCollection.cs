using lanLib.Models;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LanWPF.Collections
{
    public class SpecificTeamCollection : ObservableCollection<Team>
    {
        public void CopyFrom(Team teams)
        {
            this.Clear();        
                this.Items.Add(teams);           
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
