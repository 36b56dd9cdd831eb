// Stand-in for Xamarin.Forms.BehaviorValidationPack (not available here): MaskedBehavior, which
// formats an Entry's text with its Mask as the user types. In the mask, X is a slot for one typed
// character and every other character is a literal; typed literals are dropped and put back in
// their places, a literal is written once the next slot is reached, and the text is cut to the mask.
// Example: mask "XX.XXX-XXX", typed "12345" -> "12.345".
using System.Linq;
using System.Text;

namespace Xamarin.Forms.BehaviorValidationPack
{
    public class MaskedBehavior : Behavior<Entry>
    {
        public string Mask { get; set; }

        protected override void OnAttachedTo(Entry entry)
        {
            base.OnAttachedTo(entry);
            entry.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(e.NewTextValue))
                return;
            var masked = Apply(e.NewTextValue);
            if (masked != entry.Text)
                entry.Text = masked;
        }

        private string Apply(string text)
        {
            var typed = new string(text.Where(c => c == 'X' || !Mask.Contains(c)).ToArray());
            var result = new StringBuilder();
            var i = 0;
            foreach (var slot in Mask)
            {
                if (i >= typed.Length)
                    break;
                result.Append(slot == 'X' ? typed[i++] : slot);
            }
            return result.ToString();
        }
    }
}
