/*
 * Groups a sequence of items under a key as an observable list, so each group carries its own
 * header value.
 */
using BaroApp.Entities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BaroApp.Views
{
    public class MahkemeViewModel1<K, MahkemelerInfo> : ObservableCollection<MahkemelerInfo>, System.ComponentModel.INotifyPropertyChanged
    {

        public K key { get; private set; }
        public MahkemeViewModel1(K key, IEnumerable<MahkemelerInfo> items)
        {
            this.key = key;
            // Adding to the underlying Items list skips change notifications while the group is
            // built.
            foreach (var item in items) { this.Items.Add(item); }
        }
    }
}
