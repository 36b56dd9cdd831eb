// Part of the Android device stand-in (stubs/Android): an alert or action sheet that Xamarin.Forms' Page
// shows (DisplayAlert / DisplayActionSheet), waiting for the user's answer.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Android.StandIn
{
    public sealed class PhoneAlert
    {
        readonly AlertArguments alert;
        readonly ActionSheetArguments sheet;

        internal PhoneAlert(AlertArguments alert)
        {
            this.alert = alert;
            Title = alert.Title;
            Message = alert.Message;
            Buttons = new[] { alert.Accept, alert.Cancel }.Where(b => b != null).ToList();
        }

        internal PhoneAlert(ActionSheetArguments sheet)
        {
            this.sheet = sheet;
            Title = sheet.Title;
            Buttons = new[] { sheet.Destruction }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Cancel })
                .Where(b => b != null).ToList();
        }

        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Buttons { get; }
        public bool IsActionSheet => sheet != null;

        // The button's text, or null for "dismissed" (back).
        internal void Answer(string button)
        {
            if (alert != null) alert.SetResult(button != null && button == alert.Accept);
            else sheet.SetResult(button ?? sheet.Cancel);
        }

        public override string ToString() => $"{Title}: {Message} [{string.Join(" | ", Buttons)}]";
    }
}
