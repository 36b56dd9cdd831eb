/*
 * Keeps an Entry formatted as a pt-BR number with three decimals, dividing the typed digits by
 * 1000. Text containing a comma is compared with the old text by digit value, so the handler's own
 * write, which fires TextChanged again, is not reformatted a second time.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace NorviMex.Controls
{
    public class MascaraDecimal3 : Behavior<Entry>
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
            if (!string.IsNullOrWhiteSpace(args.NewTextValue))
            {
                bool converte = false;
                string newText = args.NewTextValue;

                // Text without a decimal comma skips the comparison with the old value and is always
                // reformatted.
                if (newText.Contains(","))
                {
                    int novoTextValueConvertido = ConverterReaisParaDecimal(newText);
                    // For example, typing "7" becomes "0,007". The next event has old "7" and new
                    // "0,007", both worth 7, so nothing changes.
                    int oldTextValueConvertido = args.OldTextValue.Contains(",") ? ConverterReaisParaDecimal(args.OldTextValue) : Int32.Parse(args.OldTextValue);

                    converte = novoTextValueConvertido == oldTextValueConvertido;
                    newText = novoTextValueConvertido.ToString();
                }

                if (!converte)
                {
                    if (!String.IsNullOrEmpty(newText))
                        newText = (decimal.Parse(newText) / 1000).ToString("N3", CultureInfo.GetCultureInfo("pt-BR"));

                    ((Entry)sender).Text = newText;
                }
            }
        }

        private static int ConverterReaisParaDecimal(string valor)
        {
            // Strips both separators before parsing, so "0,007" becomes 7.
            return (int)decimal.Parse(valor.Replace(",", "").Replace(".", ""), CultureInfo.GetCultureInfo("pt-BR"));
        }
    }
}
