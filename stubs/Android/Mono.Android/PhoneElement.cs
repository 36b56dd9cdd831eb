// Part of the Android device stand-in (stubs/Android): one numbered element of the phone's screen.
using System;

namespace Android.StandIn
{
    public sealed class PhoneElement
    {
        internal PhoneElement(int number, string kind, string text)
        {
            Number = number; Kind = kind; Text = text;
        }

        public int Number { get; }
        // label, entry, editor, button, image button, picker, switch, checkbox, date, item, toolbar, tap
        public string Kind { get; }
        public string Text { get; }

        internal Action Tap { get; set; }
        internal Action<string> Type { get; set; }
        internal Action<int> Pick { get; set; }

        public override string ToString() => $"{Number,3}. [{Kind}] {Text}";
    }
}
