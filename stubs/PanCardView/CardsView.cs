// Stand-in for the PanCardView package (not served by NuGet here): a card view that shows the
// item at SelectedIndex through its ItemTemplate, with only the members the app calls.
using System.Collections;
using System.Linq;
using PanCardView.EventArgs;
using Xamarin.Forms;

namespace PanCardView
{
    public delegate void CardsViewItemSwipedEventHandler(CardsView view, ItemSwipedEventArgs args);

    public class CardsView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CardsView), null, propertyChanged: (b, o, n) => ((CardsView)b).ShowCard(false));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CardsView), null, propertyChanged: (b, o, n) => ((CardsView)b).ShowCard(false));
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(CardsView), 0, propertyChanged: (b, o, n) => ((CardsView)b).ShowCard(true));
        public static readonly BindableProperty IsCyclicalProperty = BindableProperty.Create(nameof(IsCyclical), typeof(bool), typeof(CardsView), false);
        /// <summary>
        /// Stored but read nowhere in this stub, which has no pan gesture at all; in the package
        /// this property turns finger swiping of the cards on and off.
        /// </summary>
        public static readonly BindableProperty IsPanSwipeEnabledProperty = BindableProperty.Create(nameof(IsPanSwipeEnabled), typeof(bool), typeof(CardsView), true);

        public event CardsViewItemSwipedEventHandler ItemSwiped;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public bool IsCyclical
        {
            get { return (bool)GetValue(IsCyclicalProperty); }
            set { SetValue(IsCyclicalProperty, value); }
        }

        public bool IsPanSwipeEnabled
        {
            get { return (bool)GetValue(IsPanSwipeEnabledProperty); }
            set { SetValue(IsPanSwipeEnabledProperty, value); }
        }

        /// <summary>
        /// Builds the card of the selected item; an index past either end wraps when the view is
        /// cyclical and stops at the end otherwise.
        /// </summary>
        void ShowCard(bool swiped)
        {
            var items = ItemsSource?.Cast<object>().ToList();
            if (items == null || items.Count == 0 || ItemTemplate == null)
            {
                Content = null;
                return;
            }
            int index = SelectedIndex;
            if (index < 0 || index >= items.Count)
            {
                index = IsCyclical ? ((index % items.Count) + items.Count) % items.Count : System.Math.Max(0, System.Math.Min(index, items.Count - 1));
                SelectedIndex = index;
                return;
            }
            var card = (View)ItemTemplate.CreateContent();
            card.BindingContext = items[index];
            Content = card;
            if (swiped)
            {
                // This stub raises ItemSwiped on every change of SelectedIndex, including one made
                // in code or by the wrap or clamp above, whose write-back comes through here
                // again; the package raises it when the user swipes a card.
                ItemSwiped?.Invoke(this, new ItemSwipedEventArgs(index, items[index]));
            }
        }
    }

    public class CoverFlowView : CardsView
    {
    }
}

namespace PanCardView.EventArgs
{
    public class ItemSwipedEventArgs : System.EventArgs
    {
        public ItemSwipedEventArgs(int index, object item)
        {
            Index = index;
            Item = item;
        }

        public int Index { get; }
        public object Item { get; }
    }
}
