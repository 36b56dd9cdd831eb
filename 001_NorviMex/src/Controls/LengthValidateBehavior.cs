/*
 * Behavior that limits an Entry's text length by putting back the previous text whenever a change
 * makes it longer than MaxLength.
 */
using Xamarin.Forms;

namespace NorviMex.Controls
{
    public class LengthValidateBehavior : Behavior<Entry>
    {
        /// <summary>
        /// The default limit is 3 characters.
        /// </summary>
        public static BindableProperty MaxLengthProperty = BindableProperty.Create("MaxLength", typeof(int), typeof(LengthValidateBehavior), 3);

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        protected override void OnAttachedTo(Entry entry)
        {
            // The handler is attached here and detached in OnDetachingFrom, so a detached Entry no
            // longer has its length checked.
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            var entryTest = sender as Entry;

            if (entryTest != null)
            {
                // With MaxLength 3, typing a fourth character into "123" gives "1234", which is
                // rejected, and the text reverts to "123". Null text is left alone.
                if (args.NewTextValue != null && args.NewTextValue.Length > MaxLength)
                {
                    entryTest.Text = args.OldTextValue;
                }
            }
        }
    }
}
