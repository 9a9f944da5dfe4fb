/*
 * Holds users for binding and replaces the whole list through CopyFrom with one notification.
 */
using lanLib.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace LanWPF.Collections
{
    public class UsersCollection : ObservableCollection<User>
    {
        public void CopyFrom(IEnumerable<User> users)
        {
            // The inner list is edited directly, so no event fires until the Reset below, and
            // input order is kept.
            this.Items.Clear();
            foreach (var user in users)
            {
                this.Items.Add(user);
            }
            
            this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }        
    }
}
