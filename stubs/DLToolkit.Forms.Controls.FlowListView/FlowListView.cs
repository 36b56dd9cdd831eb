// Stand-in for DLToolkit.Forms.Controls.FlowListView (not available here): FlowListView, a ListView
// fed through FlowItemsSource / FlowColumnTemplate, whose tapped item runs FlowItemTappedCommand.
// Each item is one row: FlowItemsSource becomes ItemsSource and FlowColumnTemplate's content becomes
// the row's ViewCell, bound to the item. FlowColumnCount is kept but does not lay items out side by
// side (the device screen here is text). A tap on a row (Cell.OnTapped, which
// ListView.NotifyRowTapped also calls) keeps the row's item in FlowLastTappedItem and runs
// FlowItemTappedCommand with it.
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty = BindableProperty.Create(
            nameof(FlowItemsSource), typeof(IList), typeof(FlowListView), null,
            propertyChanged: (b, o, n) => ((FlowListView)b).ItemsSource = (IList)n);

        public static readonly BindableProperty FlowColumnTemplateProperty = BindableProperty.Create(
            nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView), null,
            propertyChanged: (b, o, n) => ((FlowListView)b).UpdateItemTemplate());

        public static readonly BindableProperty FlowColumnCountProperty = BindableProperty.Create(
            nameof(FlowColumnCount), typeof(int), typeof(FlowListView), 1);

        public static readonly BindableProperty FlowItemTappedCommandProperty = BindableProperty.Create(
            nameof(FlowItemTappedCommand), typeof(ICommand), typeof(FlowListView), null);

        public static readonly BindableProperty FlowLastTappedItemProperty = BindableProperty.Create(
            nameof(FlowLastTappedItem), typeof(object), typeof(FlowListView), null);

        public FlowListView()
        {
            SelectionMode = ListViewSelectionMode.None;
        }

        public IList FlowItemsSource
        {
            get => (IList)GetValue(FlowItemsSourceProperty);
            set => SetValue(FlowItemsSourceProperty, value);
        }

        public DataTemplate FlowColumnTemplate
        {
            get => (DataTemplate)GetValue(FlowColumnTemplateProperty);
            set => SetValue(FlowColumnTemplateProperty, value);
        }

        public int FlowColumnCount
        {
            get => (int)GetValue(FlowColumnCountProperty);
            set => SetValue(FlowColumnCountProperty, value);
        }

        public ICommand FlowItemTappedCommand
        {
            get => (ICommand)GetValue(FlowItemTappedCommandProperty);
            set => SetValue(FlowItemTappedCommandProperty, value);
        }

        public object FlowLastTappedItem
        {
            get => GetValue(FlowLastTappedItemProperty);
            set => SetValue(FlowLastTappedItemProperty, value);
        }

        private void UpdateItemTemplate()
        {
            var columnTemplate = FlowColumnTemplate;
            if (columnTemplate == null)
            {
                ItemTemplate = null;
                return;
            }
            ItemTemplate = new DataTemplate(() =>
            {
                var content = columnTemplate.CreateContent();
                var cell = content as Cell ?? new ViewCell { View = (View)content };
                cell.Tapped += (s, e) => OnItemTapped(((Cell)s).BindingContext);
                return cell;
            });
        }

        private void OnItemTapped(object item)
        {
            FlowLastTappedItem = item;
            var command = FlowItemTappedCommand;
            if (command != null && command.CanExecute(item))
                command.Execute(item);
        }
    }
}
