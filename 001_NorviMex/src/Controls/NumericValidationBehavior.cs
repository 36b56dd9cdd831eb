/*
 * Behavior that keeps an Entry digits-only by dropping the last character whenever the new text
 * contains any non-digit.
 */
using System.Linq;
using Xamarin.Forms;

namespace NorviMex.Controls
{
    public class NumericValidationBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private static void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            // Empty or whitespace-only text is not checked.
            if (!string.IsNullOrWhiteSpace(args.NewTextValue))
            {
                // For example, "12a" fails the check and becomes "12".
                bool isValid = args.NewTextValue.ToCharArray().All(x => char.IsDigit(x));
                ((Entry)sender).Text = isValid ? args.NewTextValue : args.NewTextValue.Remove(args.NewTextValue.Length - 1);
            }
        }
    }
}
