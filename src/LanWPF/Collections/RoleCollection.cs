using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

public class RoleCollection : ObservableCollection<string>
{
    /// <summary>
    /// Copies roles from any IEnumerable<string> and forces a full collection refresh.
    /// </summary>
    public void CopyFrom(IEnumerable<string> roles)
    {
        Items.Clear();

        foreach (string r in roles)
            Items.Add(r);

        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
}
