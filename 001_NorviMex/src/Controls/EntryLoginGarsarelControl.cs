/*
 * Entry for login fields that asks for a capitalizing keyboard and moves focus to a bound
 * NextEntry view when the user completes input.
 */
using System;
using Xamarin.Forms;

namespace NorviMex.Controls
{
    public class EntryLoginGarsarelControl : Entry
    {
        public static readonly BindableProperty NextEntryProperty =
            BindableProperty.Create("NextEntry", typeof(View), typeof(Entry));

        public EntryLoginGarsarelControl()
        {
            this.Keyboard = Xamarin.Forms.Keyboard.Create(KeyboardFlags.CapitalizeCharacter);
        }

        public View NextEntry
        {
            get { return (View)this.GetValue(NextEntryProperty); }
            set { this.SetValue(NextEntryProperty, value); }
        }

        /// <summary>
        /// Any property change re-runs this, and removing the handler before adding it keeps
        /// exactly one Completed subscription, so focus moves once per completion.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            this.Completed -= OnCompletedHandler;
            this.Completed += OnCompletedHandler;
        }

        private void OnCompletedHandler(object sender, EventArgs e)
        {
            OnNext();
        }

        public void OnNext()
        {
            // With no NextEntry set, completing input does nothing.
            NextEntry?.Focus();
        }
    }
}
