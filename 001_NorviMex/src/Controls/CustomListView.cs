/*
 * Turns a tap on a list row into a bindable command call. The tapped item is the command
 * parameter, and the selection is cleared after the command runs.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NorviMex.Controls
{
    public class CustomListView : ListView
    {
        /// <summary>
        /// Holds the command for a tapped row. It defaults to null, and then taps do nothing.
        /// </summary>
        public static BindableProperty ItemClickCommandProperty =
            BindableProperty.Create(nameof(ItemClickCommand), typeof(ICommand), typeof(CustomListView), null);

        public ICommand ItemClickCommand
        {
            get { return (ICommand)this.GetValue(ItemClickCommandProperty); }
            set { this.SetValue(ItemClickCommandProperty, value); }
        }

        public CustomListView() : base()
        {
            // Subscribed once in the constructor, so every ItemTapped event goes through
            // OnItemTapped.
            this.ItemTapped += this.OnItemTapped;
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // A null item, a missing command or CanExecute returning false ends the handler early,
            // and the selection is left as it is.
            if (e.Item == null || this.ItemClickCommand == null || !this.ItemClickCommand.CanExecute(e.Item)) return;
            this.ItemClickCommand.Execute(e.Item);
            // Clearing SelectedItem after the command runs removes the selected state from the
            // row.
            this.SelectedItem = null;
        }
    }
}
