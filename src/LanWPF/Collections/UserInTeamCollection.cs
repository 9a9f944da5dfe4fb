/*
 * Holds Team objects for binding, and CopyFrom overwrites the contents from any sequence and
 * raises one Reset.
 */
using lanLib.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LanWPF.Collections
{
    public class UserInTeamCollection : ObservableCollection<Team>
    {
        public void CopyFrom(IEnumerable<Team> userInTeam)
        {
            this.Items.Clear();
            foreach (var team in userInTeam)
            {
                this.Items.Add(team);
            }
            
            // Without this Reset, bound controls would keep showing the old teams, since Items
            // edits raise nothing.
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
