// Stand-in for Acr.UserDialogs (not available here): the loading/progress overlays and toasts the
// app shows. They appear on the device screen, i.e. they are printed to the console. There is one
// loading overlay at a time: ShowLoading replaces its text, disposing the dialog hides it.
using System;
using System.Drawing;

namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black
    }

    public interface IProgressDialog : IDisposable
    {
        string Title { get; set; }

        int PercentComplete { get; set; }
    }

    public interface IUserDialogs
    {
        void ShowLoading(string title = null, MaskType? maskType = null);

        IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);

        IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);

        IDisposable Toast(string title, TimeSpan? dismissTimer = null);

        IDisposable Toast(ToastConfig cfg);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new ConsoleUserDialogs();
    }

    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; }

        public TimeSpan Duration { get; private set; } = TimeSpan.FromSeconds(3);

        public Color BackgroundColor { get; private set; }

        public ToastConfig SetDuration(int millis)
        {
            Duration = TimeSpan.FromMilliseconds(millis);
            return this;
        }

        public ToastConfig SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
            return this;
        }
    }

    internal class ConsoleUserDialogs : IUserDialogs
    {
        private ProgressDialog _current;

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            if (_current != null)
                _current.Title = title;
            else
                Loading(title, null, null, true, maskType);
        }

        /// <summary>
        /// onCancel, cancelText and maskType are ignored here, so no cancel button appears and
        /// onCancel never runs; Acr.UserDialogs shows a cancel button that calls onCancel.
        /// </summary>
        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
            => Open(title, false, show);

        public IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
            => Open(title, true, show);

        /// <summary>
        /// dismissTimer is ignored here, so the toast keeps the default three-second duration;
        /// Acr.UserDialogs uses it as the toast's duration.
        /// </summary>
        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
            => Toast(new ToastConfig(title));

        /// <summary>
        /// Only the message is printed; Duration and BackgroundColor have no effect in this stub.
        /// </summary>
        public IDisposable Toast(ToastConfig cfg)
        {
            Console.WriteLine($"[toast] {cfg.Message}");
            return new Shown();
        }

        private IProgressDialog Open(string title, bool isProgress, bool show)
        {
            var dialog = new ProgressDialog(this, title, isProgress);
            if (show)
            {
                _current = dialog;
                dialog.Print();
            }
            return dialog;
        }

        internal void Closed(ProgressDialog dialog)
        {
            if (_current != dialog)
                return;
            _current = null;
            Console.WriteLine("[loading] closed");
        }

        // A toast closes by itself; disposing it early has nothing to do on a console.
        private class Shown : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }

    internal class ProgressDialog : IProgressDialog
    {
        private readonly ConsoleUserDialogs _owner;
        private readonly bool _isProgress;
        private string _title;
        private int _percentComplete;

        public ProgressDialog(ConsoleUserDialogs owner, string title, bool isProgress)
        {
            _owner = owner;
            _title = title;
            _isProgress = isProgress;
        }

        public string Title
        {
            get => _title;
            set { _title = value; Print(); }
        }

        public int PercentComplete
        {
            get => _percentComplete;
            set { _percentComplete = Math.Max(0, Math.Min(100, value)); Print(); }
        }

        public void Print()
            => Console.WriteLine(_isProgress ? $"[progress] {_title} {_percentComplete}%" : $"[loading] {_title}");

        public void Dispose() => _owner.Closed(this);
    }
}
