// The host program's core: stands in for the Android system and the phone's screen. Start(app) loads the
// app's head assembly (NordeVio -> NordeVio.Droid, Meteor -> Meteor_Xamarin.Droid), creates its
// [Application] class and runs OnCreate, then launches the MainLauncher activity and every activity that
// StartActivity names (create, start, resume; NoHistory activities finish when left). The screen is text:
// Screen() describes the page in front (top popup, else the current page of the navigation stack) and
// Send(line) takes one input: tap, pick, set, answer, back, show (see Help). No layout, no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Application = Android.App.Application;
using FormsApplication = Xamarin.Forms.Application;

namespace Host
{
    public sealed class AndroidHost
    {
        public const string Help = "inputs (a view is named by x:Name, text, icon or type; Outer/inner for one inside another): tap <view> | pick <picker> <item text or index> | set <slider|switch|entry|timepicker> <value> | answer yes|no | back | up | lose [ble device] | show | quit";

        public static readonly IReadOnlyDictionary<string, string> Heads = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "NordeVio", "NordeVio.Droid" },
            { "Meteor", "Meteor_Xamarin.Droid" },
        };

        private static AndroidHost _current;
        private readonly MainLoop _loop = MainLoop.Instance;
        private readonly List<Activity> _activities = new List<Activity>();
        private readonly Queue<bool> _answers = new Queue<bool>();
        private readonly StringBuilder _messages = new StringBuilder();
        private readonly Action<string> _output;
        private TaskCompletionSource<bool> _pendingConfirm;
        private Page _shown;

        private AndroidHost(Action<string> output)
        {
            _output = output ?? (_ => { });
        }

        public static TimeSpan StepTimeout { get; set; } = TimeSpan.FromSeconds(20);
        public static TimeSpan Quiet { get; set; } = TimeSpan.FromMilliseconds(200);

        /// <summary>True once the last activity has finished (back on the first screen) or quit was sent.</summary>
        public bool Finished { get; private set; }

        /// <summary>Starts the app as Android does and waits until the main thread is idle.</summary>
        public static AndroidHost Start(string app, Action<string> output = null)
        {
            if (!Heads.TryGetValue(app, out var head))
                throw new ArgumentException("unknown app '" + app + "'; one of: " + string.Join(", ", Heads.Keys));
            _current?.Stop();
            var host = _current = new AndroidHost(output);
            var assembly = Assembly.Load(head);
            Xamarin.Essentials.Platform.AppAssembly = assembly;
            Context.StartActivityHandler = intent => MainLoop.Instance.Post(_ => host.Launch(intent), null);
            Activity.FinishHandler = host.Finish;
            Acr.UserDialogs.UserDialogs.ConfirmAnswer = host.Confirm;
            host._loop.Run(() =>
            {
                var applicationType = assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
                var application = applicationType == null ? new Application()
                    : (Application)Activator.CreateInstance(applicationType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                application.OnCreate();
                var launcher = assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                host.Launch(new Intent(application, launcher));
            });
            host.Settle();
            return host;
        }

        /// <summary>Ends the app as Android ends its process: destroys its activities and closes its popups (statics stay).</summary>
        public void Stop()
        {
            // Each activity is stopped and destroyed here, newest first, before the popups close;
            // when Android ends an app's process it simply kills it, so these stop and destroy
            // calls do not happen on a phone.
            _loop.Run(() =>
            {
                foreach (var activity in Enumerable.Reverse(_activities.ToList()))
                {
                    activity.PerformStop();
                    activity.PerformDestroy();
                }
                _activities.Clear();
                PopupNavigation.Instance.PopAllAsync();
                Finished = true;
            });
            _loop.WaitIdle(StepTimeout, Quiet);
        }

        /// <summary>Waits until the main thread is idle and the page in front has been told it appears.</summary>
        public void Settle() => Settle(StepTimeout);

        private void Settle(TimeSpan budget)
        {
            var end = DateTime.UtcNow + budget;
            for (int i = 0; i < 5; i++)
            {
                var left = end - DateTime.UtcNow;
                _loop.WaitIdle(left > TimeSpan.Zero ? left : TimeSpan.Zero, Quiet);
                if (!_loop.Run(UpdateShownPage))
                    break;
            }
        }

        /// <summary>Polls the screen until <paramref name="condition"/> holds; false on timeout.</summary>
        public bool WaitUntil(Func<string, bool> condition, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            do
            {
                Settle(end - DateTime.UtcNow);
                if (condition(Screen()))
                    return true;
            }
            while (DateTime.UtcNow < end);
            return false;
        }

        /// <summary>Runs one input line and returns what the step printed: host messages since the last step, then the screen.</summary>
        public string Send(string line)
        {
            try
            {
                _loop.Run(() => Input((line ?? "").Trim()));
            }
            catch (Exception e)
            {
                Message("[exception] " + e.GetBaseException().Message);
            }
            if (!Finished)
                Settle();
            var result = TakeMessages() + (Finished ? "" : Screen());
            return result;
        }

        private string TakeMessages()
        {
            lock (_messages)
            {
                var text = _messages.ToString();
                _messages.Clear();
                return text;
            }
        }

        /// <summary>The page in front as text.</summary>
        public string Screen() => _loop.Run(Render);

        private void Message(string text)
        {
            lock (_messages)
                _messages.AppendLine(text);
            _output(text);
        }

        // ---- Android's part -------------------------------------------------------------------------

        private void Launch(Intent intent)
        {
            // An intent without a component only prints a message here and opens nothing, while
            // Android resolves such an implicit intent to another app or to a system screen and
            // brings that to the front.
            if (intent.Component == null)
            {
                Message("[activity] " + intent.Action + " (a system screen; nothing to show)");
                return;
            }
            var previous = _activities.LastOrDefault();
            previous?.PerformPause();
            // Every launch creates a new instance and puts it on top, since launch modes and
            // intent flags are not read here; Android honors them, for example by reusing a
            // singleTop activity that is already on top instead of creating another.
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            _activities.Add(activity);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            if (previous != null)
            {
                previous.PerformStop();
                if (previous.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                    previous.Finish();
            }
        }

        private void Finish(Activity activity)
        {
            bool top = _activities.LastOrDefault() == activity;
            if (top)
            {
                activity.PerformPause();
                activity.PerformStop();
            }
            activity.PerformDestroy();
            _activities.Remove(activity);
            if (top && _activities.Count > 0)
            {
                _activities[_activities.Count - 1].PerformStart();
                _activities[_activities.Count - 1].PerformResume();
            }
            // With no activity left the host marks the app finished and stops rendering, whereas
            // on a phone the launcher comes to the front and the process may stay alive in the
            // background.
            if (_activities.Count == 0)
            {
                Finished = true;
                Message("[host] the app has closed");
            }
        }

        /// <summary>
        /// Android shows a confirm dialog with buttons for this question, but Screen never renders
        /// one here, since Front looks only at popups and the navigation stack. The answer instead
        /// comes from a queue of earlier "answer" inputs, or the returned task stays pending until
        /// the next "answer" arrives. RunContinuationsAsynchronously keeps the awaiting code from
        /// running inside Answer's lock.
        /// </summary>
        private Task<bool> Confirm(string question)
        {
            lock (_answers)
            {
                if (_answers.Count > 0)
                    return Task.FromResult(_answers.Dequeue());
                _pendingConfirm = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                Message("[host] waiting for: answer yes|no");
                return _pendingConfirm.Task;
            }
        }

        // ---- the screen -----------------------------------------------------------------------------

        private Page NavigationFront()
        {
            if (!(_activities.LastOrDefault() is Xamarin.Forms.Platform.Android.FormsAppCompatActivity))
                return null;
            var page = FormsApplication.Current?.MainPage;
            if (page == null)
                return null;
            if (page.Navigation.ModalStack.Count > 0)
                page = page.Navigation.ModalStack[page.Navigation.ModalStack.Count - 1];
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
                page = container.CurrentPage;
            return page;
        }

        private Page Front()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            return popups.Count > 0 ? popups[popups.Count - 1] : NavigationFront();
        }

        /// <summary>What a renderer does when a page comes to the front: enables it and sends appearing.</summary>
        private bool UpdateShownPage()
        {
            var front = NavigationFront();
            if (front == _shown)
                return false;
            _shown?.SendDisappearing();
            _shown = front;
            if (front != null)
            {
                if (FormsApplication.Current?.MainPage != null)
                    FormsApplication.Current.MainPage.IsPlatformEnabled = true;
                front.IsPlatformEnabled = true;
                front.SendAppearing();
            }
            return true;
        }

        private sealed class Item
        {
            public Element Element;
            public string Name;
            public string Text;
            public ListView List;
            public int Row;
            public Cell Cell;
            public string Path;
        }

        private List<Item> Items(Page page, StringBuilder text)
        {
            var names = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
            var items = new List<Item>();
            CollectNames(page, names);
            foreach (var toolbarItem in page.ToolbarItems)
            {
                var item = new Item { Element = toolbarItem, Name = names.GetValueOrDefault(toolbarItem), Text = toolbarItem.Text ?? FileName(toolbarItem.IconImageSource) };
                items.Add(item);
                text?.Append("[" + item.Name + (item.Name == null ? "" : ": ") + item.Text + "] ");
            }
            text?.AppendLine();
            if (page is ContentPage contentPage && contentPage.Content != null)
                Walk(contentPage.Content, names, items, text, 1, null, -1, null, "");
            return items;
        }

        private static void CollectNames(Element element, Dictionary<object, string> names)
        {
            for (var type = element.GetType(); type != null && type.Assembly != typeof(Element).Assembly; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Element).IsAssignableFrom(field.FieldType) && field.GetValue(element) is Element value && !names.ContainsKey(value))
                        names[value] = field.Name;
        }

        private static string FileName(ImageSource source) => (source as FileImageSource)?.File ?? source?.ToString();

        private void Walk(Element element, Dictionary<object, string> names, List<Item> items, StringBuilder text, int depth, ListView list, int row, Cell cell, string path)
        {
            if (element is VisualElement ve)
                Xamarin.Forms.Forms.GetNativeView(ve);
            // A hidden picker whose list was opened (focused) shows until an item is picked.
            if (element is VisualElement visual && !visual.IsVisible && !(element is Picker { IsFocused: true }))
                return;
            CollectNames(element, names);
            var name = names.GetValueOrDefault(element) ?? element.StyleId;
            var description = Describe(element);
            bool tappable = element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
            bool component = element.GetType().Assembly != typeof(Element).Assembly;
            if (description != null || name != null || tappable || component)
            {
                items.Add(new Item { Element = element, Name = name, Text = TextOf(element), List = list, Row = row, Cell = cell, Path = path });
                text?.AppendLine(new string(' ', depth * 2) + element.GetType().Name + (name == null ? "" : " " + name)
                    + (description == null ? "" : ": " + description) + (tappable ? " [tap]" : "") + (element is VisualElement { IsEnabled: false } ? " [disabled]" : ""));
                depth++;
                path += "/" + (name ?? element.GetType().Name);
            }
            if (element is ListView listView)
            {
                var cells = listView.TemplatedItems;
                for (int i = 0; i < cells.Count; i++)
                {
                    text?.AppendLine(new string(' ', depth * 2) + "item " + i + ":");
                    var itemCell = cells[i];
                    if (itemCell is ViewCell viewCell && viewCell.View != null)
                        Walk(viewCell.View, names, items, text, depth + 1, listView, i, itemCell, path);
                    else if (itemCell is TextCell textCell)
                        items.Add(new Item { Element = textCell, Text = textCell.Text, List = listView, Row = i, Cell = itemCell, Path = path });
                }
                return;
            }
            foreach (var child in element.LogicalChildren)
                Walk(child, names, items, text, depth, list, row, cell, path);
        }

        private static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label: return label.Text ?? label.FormattedText?.ToString();
                case Button button: return button.Text;
                case Entry entry: return entry.Text;
                case Image image: return FileName(image.Source);
                case ImageButton imageButton: return FileName(imageButton.Source);
                default: return null;
            }
        }

        private static string Describe(Element element)
        {
            switch (element)
            {
                case Label label: return Quote(label.Text ?? label.FormattedText?.ToString());
                case Button button: return Quote(button.Text) + (button.ImageSource != null ? " " + FileName(button.ImageSource) : "");
                case Entry entry: return Quote(entry.Text) + (string.IsNullOrEmpty(entry.Text) && entry.Placeholder != null ? " (" + entry.Placeholder + ")" : "");
                case Editor editor: return Quote(editor.Text);
                case Picker picker: return Quote(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : null) + " of [" + string.Join(" | ", picker.Items) + "]";
                case Slider slider: return slider.Value.ToString(CultureInfo.InvariantCulture) + " (" + slider.Minimum.ToString(CultureInfo.InvariantCulture) + ".." + slider.Maximum.ToString(CultureInfo.InvariantCulture) + ")";
                case Switch toggle: return toggle.IsToggled ? "on" : "off";
                case TimePicker timePicker: return timePicker.Time.ToString(@"hh\:mm");
                case Image image: return FileName(image.Source);
                case ImageButton imageButton: return FileName(imageButton.Source);
                case ActivityIndicator indicator: return indicator.IsRunning ? "running" : "stopped";
                default: return null;
            }
        }

        private static string Quote(string text) => "\"" + text + "\"";

        private string Render()
        {
            var page = Front();
            if (page == null)
                return "== (no page) " + _activities.LastOrDefault()?.GetType().Name + Environment.NewLine;
            var text = new StringBuilder();
            text.Append("== " + page.Title + "  (" + page.GetType().Name + ")" + Environment.NewLine + "toolbar: " + (UpTarget() != null && page == NavigationFront() ? "[up] " : ""));
            Items(page, text);
            return text.ToString();
        }

        // ---- inputs ---------------------------------------------------------------------------------

        private void Input(string line)
        {
            var parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            var command = parts.Length > 0 ? parts[0].ToLowerInvariant() : "";
            var argument = parts.Length > 1 ? parts[1].Trim() : "";
            switch (command)
            {
                case "": case "show": return;
                case "tap": Tap(argument); return;
                case "pick": Pick(argument); return;
                case "set": Set(argument); return;
                case "answer": Answer(argument); return;
                case "back": Back(); return;
                case "up": Up(); return;
                case "lose": Plugin.BLE.SimulatedRadio.LoseConnection(argument == "" ? null : argument); return;   // a BLE controller goes out of range
                case "quit":
                    Finished = true;
                    Message("[host] quit");
                    return;
                default:
                    Message("[host] unknown input '" + line + "'; " + Help);
                    return;
            }
        }

        private Item Find(string target)
        {
            var page = Front();
            if (page == null || target.Length == 0)
                return null;
            // "Outer/inner": inner inside a view named (or of type) Outer, for names used more than once.
            var segments = target.Split('/');
            target = segments[segments.Length - 1];
            var items = Items(page, null).Where(i => segments.Take(segments.Length - 1)
                .All(s => (i.Path ?? "").Split('/').Contains(s, StringComparer.OrdinalIgnoreCase))).ToList();
            return items.FirstOrDefault(i => string.Equals(i.Name, target, StringComparison.OrdinalIgnoreCase))
                ?? items.FirstOrDefault(i => string.Equals(i.Text, target, StringComparison.OrdinalIgnoreCase))
                ?? items.FirstOrDefault(i => i.Text != null && i.Text.StartsWith(target + ".", StringComparison.OrdinalIgnoreCase))
                ?? items.FirstOrDefault(i => string.Equals(i.Element.GetType().Name, target, StringComparison.OrdinalIgnoreCase));
        }

        private Item FindOrSay(string target)
        {
            var item = Find(target);
            if (item == null)
                Message("[host] no view named or showing '" + target + "' on this page");
            else if (item.Element is VisualElement { IsEnabled: false })
            {
                Message("[host] '" + target + "' is disabled");
                return null;
            }
            return item;
        }

        private void Tap(string target)
        {
            var item = FindOrSay(target);
            if (item == null)
                return;
            switch (item.Element)
            {
                case ToolbarItem toolbarItem:
                    ((IMenuItemController)toolbarItem).Activate();
                    return;
                case Button button:
                    button.SendPressed();
                    button.SendReleased();
                    button.SendClicked();
                    return;
                case ImageButton imageButton:
                    imageButton.SendPressed();
                    imageButton.SendReleased();
                    imageButton.SendClicked();
                    return;
            }
            // A touch goes to the nearest element that takes taps: the view itself or one of its parents.
            for (Element element = item.Element; element != null && !(element is Page); element = element.Parent)
            {
                if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() is var taps && taps.Count > 0)
                {
                    foreach (var tap in taps)
                        tap.SendTapped(view);
                    return;
                }
                if (element is ViewCell || element == item.Cell)
                    break;
            }
            if (item.List != null)
            {
                item.List.NotifyRowTapped(item.Row, item.Cell);
                return;
            }
            Message("[host] '" + target + "' does not take taps");
        }

        private static void Focus(VisualElement element, bool focused) => element.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);

        private void Pick(string argument)
        {
            var parts = argument.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2)
            {
                Message("[host] pick <picker> <item text or index>");
                return;
            }
            var item = FindOrSay(parts[0]);
            if (item == null)
                return;
            if (!(item.Element is Picker picker))
            {
                Message("[host] '" + parts[0] + "' is not a picker");
                return;
            }
            int index = picker.Items.ToList().FindIndex(i => string.Equals(i, parts[1], StringComparison.OrdinalIgnoreCase));
            if (index < 0 && (!int.TryParse(parts[1], out index) || index < 0 || index >= picker.Items.Count))
            {
                Message("[host] '" + parts[0] + "' has no item '" + parts[1] + "'");
                return;
            }
            Focus(picker, true);
            picker.SelectedIndex = index;
            Focus(picker, false);
        }

        private void Set(string argument)
        {
            var parts = argument.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2)
            {
                Message("[host] set <slider|switch|entry|timepicker> <value>");
                return;
            }
            var item = FindOrSay(parts[0]);
            if (item == null)
                return;
            var value = parts[1];
            switch (item.Element)
            {
                case Slider slider when double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number):
                    ((ISliderController)slider).SendDragStarted();
                    slider.Value = number;
                    ((ISliderController)slider).SendDragCompleted();
                    return;
                case Switch toggle when value == "on" || value == "off" || bool.TryParse(value, out _):
                    toggle.IsToggled = value == "on" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
                    return;
                case Entry entry:
                    Focus(entry, true);
                    entry.Text = value;
                    entry.SendCompleted();
                    Focus(entry, false);
                    return;
                case TimePicker timePicker when TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out var time):
                    Focus(timePicker, true);
                    timePicker.Time = time;
                    Focus(timePicker, false);
                    return;
                default:
                    Message("[host] cannot set '" + parts[0] + "' to '" + value + "'");
                    return;
            }
        }

        private void Answer(string argument)
        {
            bool yes = argument.Equals("yes", StringComparison.OrdinalIgnoreCase);
            if (!yes && !argument.Equals("no", StringComparison.OrdinalIgnoreCase))
            {
                Message("[host] answer yes|no");
                return;
            }
            lock (_answers)
            {
                if (_pendingConfirm != null)
                {
                    var pending = _pendingConfirm;
                    _pendingConfirm = null;
                    pending.SetResult(yes);
                }
                else
                {
                    _answers.Enqueue(yes);
                    Message("[host] kept for the next question: " + argument);
                }
            }
        }

        private void Back()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
            {
                var popup = popups[popups.Count - 1];
                if (!popup.SendBackButtonPressed())
                    PopupNavigation.Instance.PopAsync();
                return;
            }
            var front = Front();
            _activities.LastOrDefault()?.OnBackPressed();
            if (!Finished && Front() == front && PopupNavigation.Instance.PopupStack.Count == 0)
                Message("[host] the page kept the back key" + (UpTarget() != null ? " (the toolbar's arrow: up)" : ""));
        }

        /// <summary>The NavigationPage whose toolbar shows the back arrow, or null.</summary>
        private NavigationPage UpTarget()
        {
            var page = NavigationFront();
            return page?.Parent is NavigationPage navigation && navigation.StackDepth > 1 && NavigationPage.GetHasBackButton(page) ? navigation : null;
        }

        /// <summary>The arrow in the navigation bar: pops the page (the hardware back key goes to the page first).</summary>
        private void Up()
        {
            var navigation = UpTarget();
            if (navigation == null)
                Message("[host] no back arrow on this page");
            else
                navigation.PopAsync();
        }
    }
}
