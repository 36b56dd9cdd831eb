/*
 * Keeps an Entry formatted as a pt-BR number with two decimals, treating typed digits as cents.
 * Each change strips the separators, divides the digit count by 100 and writes it back with N2.
 * The write fires TextChanged again, and that second pass sees equal digit values and stops.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace NorviMex.Controls
{
    public class MascaraDecimal2 : Behavior<Entry>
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

                // With no old text, the comparison is skipped and the raw input is formatted. For
                // example, "5" becomes 5/100, which is "0,05".
                if (!string.IsNullOrEmpty(args.OldTextValue))
                {
                    int novoTextValueConvertido = ConverterReaisParaDecimal(newText);
                    int oldTextValueConvertido = args.OldTextValue.Contains(",") ? ConverterReaisParaDecimal(args.OldTextValue) : Int32.Parse(args.OldTextValue);

                    // Equal digit values mean this event came from the handler's own write, so the
                    // text is left alone. For example, old "5" and new "0,05" both give 5.
                    converte = novoTextValueConvertido == oldTextValueConvertido;
                    // Going from "0,05" to "0,056" gives 56, which is formatted as "0,56".
                    newText = novoTextValueConvertido.ToString();
                }

                if (!converte)
                {
                    if (!String.IsNullOrEmpty(newText))
                        newText = (decimal.Parse(newText) / 100).ToString("N2", CultureInfo.GetCultureInfo("pt-BR"));

                    ((Entry)sender).Text = newText;
                }
            }
        }

        private static int ConverterReaisParaDecimal(string valor)
        {
            // Removes both separators before parsing, so "1.234,56" becomes 123456 and only the
            // digits count.
            return (int)decimal.Parse(valor.Replace(",", "").Replace(".", ""), CultureInfo.GetCultureInfo("pt-BR"));
        }
    }
}
