// Stand-in for the FlowListView plug-in: a list view of items shown through a column template. The column
// count is a figure for the renderer; the headless phone lists the items one a row, and a tapped row is the
// tapped item.
using System;
using System.Collections;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty =
            BindableProperty.Create(nameof(FlowItemsSource), typeof(IList), typeof(FlowListView), null,
                propertyChanged: (view, old, items) => ((FlowListView)view).ItemsSource = (IList)items);

        public static readonly BindableProperty FlowColumnCountProperty =
            BindableProperty.Create(nameof(FlowColumnCount), typeof(int), typeof(FlowListView), 1);

        public static readonly BindableProperty FlowColumnTemplateProperty =
            BindableProperty.Create(nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView), null,
                propertyChanged: (view, old, template) => ((FlowListView)view).ItemTemplate =
                    new DataTemplate(() => new ViewCell { View = (View)((DataTemplate)template).CreateContent() }));

        public event EventHandler<ItemTappedEventArgs> FlowItemTapped;

        public FlowListView()
        {
            ItemTapped += (sender, e) => FlowItemTapped?.Invoke(this, e);
        }

        /// <summary>Scrolls to the row of the item at the index.</summary>
        public void FlowScrollTo(int index, ScrollToPosition position, bool animated)
        {
            if (FlowItemsSource != null && index >= 0 && index < FlowItemsSource.Count)
                ScrollTo(FlowItemsSource[index], position, animated);
        }

        public IList FlowItemsSource
        {
            get => (IList)GetValue(FlowItemsSourceProperty);
            set => SetValue(FlowItemsSourceProperty, value);
        }

        public int FlowColumnCount
        {
            get => (int)GetValue(FlowColumnCountProperty);
            set => SetValue(FlowColumnCountProperty, value);
        }

        public DataTemplate FlowColumnTemplate
        {
            get => (DataTemplate)GetValue(FlowColumnTemplateProperty);
            set => SetValue(FlowColumnTemplateProperty, value);
        }
    }
}
