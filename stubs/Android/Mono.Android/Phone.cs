// Part of the Android device stand-in (stubs/Android): the phone. It starts the app's MainLauncher activity,
// runs activities and the main thread, shows the Forms page on top as numbered text and takes a user's
// actions (tap, type, pick, back, menu), alerts and Firebase messages. Used by the launcher and by tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Firebase.Messaging;
using Xamarin.Forms;
using Activity = Android.App.Activity;
using Application = Android.App.Application;

namespace Android.StandIn
{
    public sealed class Phone : IDisposable
    {
        static Phone running;

        readonly List<Activity> activities = new List<Activity>();
        readonly List<PhoneAlert> alerts = new List<PhoneAlert>();
        FirebaseMessagingService messagingService;
        Page shownRoot, shownPage;

        public static Phone Running => running ?? throw new InvalidOperationException("No phone is running.");

        // `home`: the app's data folder, set as HOME in this process (created if missing).
        public Phone(string home = null)
        {
            if (home != null)
            {
                Directory.CreateDirectory(home);
                Environment.SetEnvironmentVariable("HOME", Path.GetFullPath(home));
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            }
            // The app's files folder always exists on Android; on .NET for Linux the Personal folder is
            // $HOME/Documents and reads as "" while it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            running?.Dispose();
            // Unhandled exceptions on this main thread go to Crash, which records and prints them
            // while the app keeps running; on Android an unhandled exception on the UI thread ends
            // the app's process.
            MainThread = new MainThread { Error = Crash };
            running = this;
        }

        public MainThread MainThread { get; }
        // The app's assembly (the one holding the MainLauncher activity).
        public Assembly App { get; private set; }
        // Longest wait for the app to become idle after an action.
        public TimeSpan IdleTimeout { get; set; } = TimeSpan.FromSeconds(30);
        // Exceptions the app did not handle on the main thread or in the messaging service.
        public List<Exception> Errors { get; } = new List<Exception>();
        // Answers alerts as they come (the button text, or null to leave it on screen); unset: the alert
        // waits on screen for a tap.
        public Func<PhoneAlert, string> Answerer { get; set; }
        public bool Closed { get; private set; }
        public Activity Activity => activities.LastOrDefault();
        public PhoneAlert Alert => alerts.FirstOrDefault();

        // Starts the app: the activity marked MainLauncher in `app`; returns when the app is idle.
        public void Start(Assembly app)
        {
            App = app;
            var launcher = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException($"{app.GetName().Name} has no activity with MainLauncher = true.");
            bool newToken = !Firebase.Iid.FirebaseInstanceId.Instance.HasToken;
            MainThread.Post(_ => Launch(new Intent(Application.Context, launcher)), null);
            Pump();
            // The token callback comes once here, just after launch and only when no token existed
            // before. The phone waits for the callback to finish and then pumps the main thread.
            // On a device, Firebase calls OnNewToken on its own worker thread whenever it issues a
            // token, without blocking anything.
            if (newToken) ToMessagingService(s => s.OnNewToken(Firebase.Iid.FirebaseInstanceId.Instance.Token));
        }

        // Runs the main thread until the app is idle (or IdleTimeout); false when it timed out.
        public bool Pump() => MainThread.RunUntilIdle(IdleTimeout, Settle);

        // ---- activities

        internal void StartActivity(Intent intent)
        {
            // An intent without a component class, such as a system settings action, only prints a
            // line here and opens nothing; Android would bring up that system screen over the app.
            if (intent.ComponentType == null)
            {
                Console.WriteLine($"[opens the system screen {intent.Action}]");
                return;
            }
            MainThread.Post(_ => Launch(intent), null);
        }

        void Launch(Intent intent)
        {
            // The ClearTop flag is one of only two launch rules this phone honours, the other
            // being NoHistory. Every other intent flag and launch mode is ignored, so each launch
            // creates a new instance. With ClearTop, the earlier instance and everything above it
            // are destroyed before the new one is created, as Android does for a standard-mode
            // activity.
            if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                int index = activities.FindIndex(a => a.GetType() == intent.ComponentType);
                while (index >= 0 && activities.Count > index) Destroy(activities[activities.Count - 1]);
            }
            var previous = Activity;
            previous?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            activities.Add(activity);
            Closed = false;
            activity.PerformCreate(null);
            if (!activity.IsFinishing)
            {
                activity.PerformStart();
                activity.PerformResume();
            }
            if (previous != null && activities.Contains(previous))
            {
                previous.PerformStop();
                if (previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) Destroy(previous);
            }
        }

        internal void Finish(Activity activity)
        {
            if (!activities.Contains(activity)) return;
            bool top = activity == Activity;
            if (top) activity.PerformPause();
            activities.Remove(activity);
            if (top && Activity != null)
            {
                Activity.PerformRestart();
                Activity.PerformStart();
                Activity.PerformResume();
            }
            if (top) activity.PerformStop();
            activity.PerformDestroy();
            if (activities.Count == 0) Close();
        }

        void Destroy(Activity activity)
        {
            activities.Remove(activity);
            activity.PerformDestroy();
        }

        internal void Quit()
        {
            while (Activity != null) Finish(Activity);
        }

        void Close()
        {
            Closed = true;
            Console.WriteLine("[the app closed]");
        }

        // ---- the Forms pages

        static Xamarin.Forms.Application FormsApp => Xamarin.Forms.Application.Current;

        Page Root => FormsApp?.MainPage == null ? null : FormsApp.MainPage.Navigation.ModalStack.LastOrDefault() ?? FormsApp.MainPage;

        // The page on the screen: the top modal page, else the main page, down through NavigationPage's current
        // page and MasterDetailPage's Detail (its Master while the menu is open).
        public Page Page => Closed || !(Activity is Xamarin.Forms.Platform.Android.FormsAppCompatActivity) ? null : Leaf(Root, true);

        static Page Leaf(Page page, bool menu) => page switch
        {
            MasterDetailPage md => menu && md.IsPresented ? Leaf(md.Master, menu) : Leaf(md.Detail, menu),
            FlyoutPage f => menu && f.IsPresented ? Leaf(f.Flyout, menu) : Leaf(f.Detail, menu),
            NavigationPage n when n.CurrentPage != null => Leaf(n.CurrentPage, menu),
            TabbedPage t when t.CurrentPage != null => Leaf(t.CurrentPage, menu),
            _ => page
        };

        // Pages from the root down to the page on screen.
        IEnumerable<Page> Chain()
        {
            var page = Root;
            while (page != null)
            {
                yield return page;
                var next = Leaf1(page);
                page = next == page ? null : next;
            }
        }

        static Page Leaf1(Page page) => page switch
        {
            MasterDetailPage md => md.IsPresented ? md.Master : md.Detail,
            FlyoutPage f => f.IsPresented ? f.Flyout : f.Detail,
            NavigationPage n => n.CurrentPage,
            TabbedPage t => t.CurrentPage,
            _ => page
        };

        static IEnumerable<Page> AllPages(Page page)
        {
            if (page == null) yield break;
            yield return page;
            foreach (var child in ((IElementController)page).LogicalChildren.OfType<Page>())
                foreach (var p in AllPages(child)) yield return p;
        }

        // When the main thread has nothing queued: the pages shown are platform-enabled (so their alerts reach
        // the phone), appearing/disappearing is sent when the page on screen changes, alerts go to the
        // Answerer. True while an alert waits for the user.
        bool Settle()
        {
            if (FormsApp?.MainPage != null)
            {
                foreach (var page in new[] { FormsApp.MainPage }.Concat(FormsApp.MainPage.Navigation.ModalStack).SelectMany(AllPages).ToList())
                    if (!page.IsPlatformEnabled) page.IsPlatformEnabled = true;
                var root = Root;
                var shown = Leaf(root, false);
                if (shown != shownPage)
                {
                    ((IPageController)shownPage)?.SendDisappearing();
                    if (root != shownRoot) ((IPageController)shownRoot)?.SendDisappearing();
                    if (root != shownRoot) ((IPageController)root)?.SendAppearing();
                    ((IPageController)shown)?.SendAppearing();
                    shownRoot = root;
                    shownPage = shown;
                }
            }
            if (Alert != null && Answerer != null)
            {
                var answer = Answerer(Alert);
                if (answer != null) AnswerNow(answer);
            }
            return Alert != null;
        }

        // Alerts go on screen through the main thread, whichever thread asked for them.
        internal void ShowAlert(PhoneAlert alert) => MainThread.Post(_ => alerts.Add(alert), null);

        void AnswerNow(string button)
        {
            var alert = Alert;
            if (button != null && !alert.Buttons.Contains(button))
                throw new ArgumentException($"The alert has no button \"{button}\": {alert}");
            alerts.Remove(alert);
            alert.Answer(button);
        }

        void Crash(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine($"[the app failed: {e.GetType().Name}: {e.Message}]");
        }

        // ---- the screen

        public IReadOnlyList<PhoneElement> Elements
        {
            get
            {
                var list = new List<PhoneElement>();
                var alert = Alert;
                if (alert != null)
                {
                    foreach (var button in alert.Buttons)
                        Add(list, "button", button, tap: () => AnswerNow(button));
                    return list;
                }
                var page = Page;
                if (page == null) return list;
                foreach (var item in Chain().SelectMany(p => p.ToolbarItems))
                    Add(list, "toolbar", item.Text ?? ImageName(item.IconImageSource),
                        tap: () => { if (((IMenuItemController)item).IsEnabled) ((IMenuItemController)item).Activate(); });
                if (page is ContentPage content && content.Content != null) Walk(content.Content, list);
                return list;
            }
        }

        public string Render()
        {
            var text = new StringBuilder();
            var alert = Alert;
            if (alert != null)
            {
                text.AppendLine($"== {(alert.IsActionSheet ? "choose" : "alert")}: {alert.Title} ==");
                if (!string.IsNullOrEmpty(alert.Message)) text.AppendLine(alert.Message);
            }
            else if (Closed) text.AppendLine("== home screen: the app is closed ==");
            else if (Page == null) text.AppendLine($"== {Activity?.GetType().Name} ==");
            else text.AppendLine($"== {Page.Title ?? Page.GetType().Name} ==");
            foreach (var element in Elements) text.AppendLine(element.ToString());
            if (MainThread.Outstanding > 0 && alert == null) text.AppendLine("(working...)");
            return text.ToString();
        }

        static void Add(List<PhoneElement> list, string kind, string text, Action tap = null, Action<string> type = null, Action<int> pick = null)
        {
            list.Add(new PhoneElement(list.Count + 1, kind, text) { Tap = tap, Type = type, Pick = pick });
        }

        static string ImageName(ImageSource source) => source switch
        {
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri?.ToString(),
            null => "",
            _ => source.GetType().Name
        };

        static string Disabled(VisualElement element) => element.IsEnabled ? "" : " (disabled)";

        static void Walk(Element element, List<PhoneElement> list)
        {
            if (element is VisualElement visual && !visual.IsVisible) return;
            var tapGesture = element is View view ? view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() : null;
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText?.ToString() ?? label.Text;
                    if (tapGesture != null) Add(list, "tap", text, tap: () => tapGesture.SendTapped(label));
                    else if (!string.IsNullOrEmpty(text)) Add(list, "label", text);
                    return;
                case Entry entry:
                    Add(list, "entry", $"{entry.Placeholder}: {(entry.IsPassword ? new string('•', entry.Text?.Length ?? 0) : entry.Text)}{Disabled(entry)}",
                        type: t => { if (entry.IsEnabled && !entry.IsReadOnly) entry.Text = t; });
                    return;
                case Editor editor:
                    Add(list, "editor", $"{editor.Placeholder}: {editor.Text}{Disabled(editor)}",
                        type: t => { if (editor.IsEnabled && !editor.IsReadOnly) editor.Text = t; });
                    return;
                case Button button:
                    Add(list, "button", button.Text + Disabled(button), tap: () => { if (button.IsEnabled) ((IButtonController)button).SendClicked(); });
                    return;
                case ImageButton imageButton:
                    Add(list, "image button", ImageName(imageButton.Source) + Disabled(imageButton),
                        tap: () => { if (imageButton.IsEnabled) ((IButtonController)imageButton).SendClicked(); });
                    return;
                case Picker picker:
                    var items = string.Join(", ", picker.Items.Select((item, i) => $"#{i + 1} {item}"));
                    Add(list, "picker", $"{picker.Title}: {(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "")}{Disabled(picker)}  ({items})",
                        pick: k =>
                        {
                            if (k < 1 || k > picker.Items.Count) throw new ArgumentException($"The picker has items 1 to {picker.Items.Count}.");
                            if (picker.IsEnabled) picker.SelectedIndex = k - 1;
                        },
                        type: t => { if (picker.IsEnabled) picker.SelectedIndex = picker.Items.IndexOf(t); });
                    return;
                case Switch toggle:
                    Add(list, "switch", (toggle.IsToggled ? "on" : "off") + Disabled(toggle), tap: () => { if (toggle.IsEnabled) toggle.IsToggled = !toggle.IsToggled; });
                    return;
                case CheckBox check:
                    Add(list, "checkbox", (check.IsChecked ? "[x]" : "[ ]") + Disabled(check), tap: () => { if (check.IsEnabled) check.IsChecked = !check.IsChecked; });
                    return;
                case DatePicker date:
                    Add(list, "date", date.Date.ToString(string.IsNullOrEmpty(date.Format) ? "d" : date.Format) + Disabled(date),
                        type: t => { if (date.IsEnabled) date.Date = DateTime.Parse(t); });
                    return;
                case ListView listView:
                    if (listView.Header is View header) Walk(header, list);
                    var cells = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
                    for (int i = 0; i < cells.Count; i++)
                    {
                        int index = i;
                        var cell = cells[i];
                        Add(list, "item", string.Join(" | ", CellTexts(cell)) + Disabled(listView),
                            tap: () => { if (listView.IsEnabled && cell.IsEnabled) listView.NotifyRowTapped(index, cell); });
                    }
                    if (tapGesture != null) Add(list, "tap", "", tap: () => tapGesture.SendTapped(listView));
                    if (listView.Footer is View footer) Walk(footer, list);
                    return;
            }
            if (tapGesture != null)
                Add(list, "tap", Texts(element).FirstOrDefault() ?? "", tap: () => tapGesture.SendTapped((View)element));
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Walk(child, list);
        }

        static IEnumerable<string> CellTexts(Cell cell) => cell switch
        {
            TextCell text => new[] { text.Text, text.Detail }.Where(t => !string.IsNullOrEmpty(t)),
            ViewCell view when view.View != null => Texts(view.View),
            _ => Enumerable.Empty<string>()
        };

        // The texts shown inside an element (labels, entries, buttons, switches...).
        static IEnumerable<string> Texts(Element element)
        {
            var list = new List<PhoneElement>();
            Walk(element, list);
            return list.Where(e => !string.IsNullOrEmpty(e.Text)).Select(e => e.Text);
        }

        // ---- the user's actions (each runs on the main thread, then the phone waits until the app is idle)

        PhoneElement Element(int number) =>
            Elements.FirstOrDefault(e => e.Number == number) ?? throw new ArgumentException($"There is no element {number} on the screen.");

        // The number of the first element whose text is `text`, else the first that contains it.
        public int Find(string text)
        {
            var elements = Elements;
            var element = elements.FirstOrDefault(e => e.Text == text) ?? elements.FirstOrDefault(e => e.Text != null && e.Text.Contains(text))
                ?? throw new ArgumentException($"Nothing on the screen reads \"{text}\":\n{Render()}");
            return element.Number;
        }

        public void Tap(int number) => Act(Element(number).Tap ?? throw new ArgumentException($"Element {number} can't be tapped."));
        public void Tap(string text) => Tap(Find(text));

        public void Type(int number, string text)
        {
            var type = Element(number).Type ?? throw new ArgumentException($"Element {number} takes no text.");
            Act(() => type(text));
        }

        public void Type(string placeholder, string text) => Type(Find(placeholder), text);

        // Picks item k (from 1) of picker `number`.
        public void Pick(int number, int k)
        {
            var pick = Element(number).Pick ?? throw new ArgumentException($"Element {number} is not a picker.");
            Act(() => pick(k));
        }

        // Back: dismisses an alert, else goes to the activity (Forms pops the modal or navigation page;
        // the activity finishes when nothing is left to pop).
        public void Back()
        {
            if (Alert != null) Act(() => AnswerNow(null));
            else if (Activity != null) Act(() => Activity.OnBackPressed());
        }

        // Opens the MasterDetailPage's menu (its Master).
        public void Menu()
        {
            var page = Chain().FirstOrDefault(p => p is MasterDetailPage || p is FlyoutPage)
                ?? throw new InvalidOperationException("This page has no menu.");
            Act(() =>
            {
                if (page is MasterDetailPage md) md.IsPresented = true;
                else ((FlyoutPage)page).IsPresented = true;
            });
        }

        // A Firebase message to the app's messaging service: data {"tipo": tipo} and a notification with
        // title and body. Like Firebase, the service runs it off the main thread.
        public void Push(string tipo, string title, string body)
        {
            var message = new RemoteMessage(new Dictionary<string, string> { ["tipo"] = tipo }, new RemoteMessage.Notification(title, body));
            ToMessagingService(s => s.OnMessageReceived(message));
        }

        void ToMessagingService(Action<FirebaseMessagingService> action)
        {
            if (messagingService == null)
            {
                var type = App?.GetTypes().FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract);
                if (type == null) return;
                messagingService = (FirebaseMessagingService)Activator.CreateInstance(type);
            }
            // Unlike Firebase on a device, the caller blocks until the service method returns. An
            // exception the service throws is recorded in Errors instead of ending the process, as
            // it would on Android.
            try { Task.Run(() => action(messagingService)).Wait(); }
            catch (AggregateException e) { Crash(e.InnerException); }
            Pump();
        }

        void Act(Action action)
        {
            MainThread.Post(_ => action(), null);
            Pump();
        }

        // A line typed at the launcher: N, N text, N #k, back, menu, push TIPO TITLE BODY, quit (returns false).
        public bool Do(string line)
        {
            line = line.Trim();
            var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length == 0) Pump();
                else if (words[0] == "quit") return false;
                else if (words[0] == "back") Back();
                else if (words[0] == "menu") Menu();
                else if (words[0] == "push")
                {
                    var parts = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 4) throw new ArgumentException("push TIPO TITLE BODY");
                    Push(parts[1], parts[2], parts[3]);
                }
                else if (int.TryParse(words[0], out int number))
                {
                    if (words.Length == 1) Tap(number);
                    else if (words[1].StartsWith("#") && int.TryParse(words[1].Substring(1), out int k)) Pick(number, k);
                    else Type(number, words[1]);
                }
                else throw new ArgumentException("Commands: N, N text, N #k, back, menu, push TIPO TITLE BODY, quit");
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException)
            {
                Console.WriteLine($"({e.Message})");
            }
            return true;
        }

        public void Dispose()
        {
            MainThread.Close();
            if (running == this) running = null;
        }
    }
}
