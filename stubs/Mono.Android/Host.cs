// Stand-in for the Android host: what the device and the Android runtime do for the app. It reads
// the manifest and the resources, boots the [Application], runs activities on one UI looper thread,
// keeps what is shown (dialogs, menus, toasts, log), and drives the screen as a person would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;

namespace AndroidHost
{
    public record Manifest(string Package, string VersionName, int VersionCode);

    /// <summary>The app's resources: ids from its generated Resource class, files from the build output.</summary>
    public class ResourceTable
    {
        private static readonly string Dir = Path.Combine(AppContext.BaseDirectory, "Resources");
        private readonly Dictionary<int, string> names = new Dictionary<int, string>();
        private readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public ResourceTable(Assembly app)
        {
            var resource = app.GetTypes().First(type => type.Name == "Resource" && type.DeclaringType == null);
            foreach (var kind in resource.GetNestedTypes())
                foreach (var field in kind.GetFields().Where(f => f.IsLiteral))
                {
                    names[(int)field.GetRawConstantValue()] = field.Name;
                    ids[kind.Name.ToLowerInvariant() + "/" + field.Name] = (int)field.GetRawConstantValue();
                }
            var values = Directory.GetFiles(Path.Combine(Dir, "values"), "*.xml").SelectMany(file => XDocument.Load(file).Root.Elements()).ToList();
            Strings = values.Where(e => e.Name == "string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
            Colors = values.Where(e => e.Name == "color").ToDictionary(e => (string)e.Attribute("name"), e => Android.Graphics.Color.ParseColor(e.Value.Trim()).ToArgb());
        }

        public Dictionary<string, string> Strings { get; }

        public Dictionary<string, int> Colors { get; }

        public string Name(int id) => names[id];

        public int Id(string kind, string name) => ids[kind + "/" + name];

        public XDocument Xml(string kind, int id) => XDocument.Load(Path.Combine(Dir, kind, Name(id) + ".xml"));
    }

    /// <summary>The UI thread: runs posted work in order; idle once its queue and the async work it started are done.</summary>
    internal sealed class Looper : SynchronizationContext
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private int busy;

        public Looper()
        {
            new Thread(Loop) { IsBackground = true, Name = "main" }.Start();
        }

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void OperationStarted() => Interlocked.Increment(ref busy);

        public override void OperationCompleted() => Interlocked.Decrement(ref busy);

        public void Enqueue(Action action)
        {
            Interlocked.Increment(ref busy);
            queue.Add(action);
        }

        public void WaitIdle()
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (Volatile.Read(ref busy) > 0)
            {
                if (clock.Elapsed > TimeSpan.FromSeconds(20))
                    throw new TimeoutException("the UI thread did not become idle");
                Thread.Sleep(5);
            }
        }

        private void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // An exception in posted work is recorded and logged, and the loop goes on; on
                    // Android an uncaught exception on the main thread ends the app's process. Run
                    // rethrows the recorded exceptions.
                    Host.Crashes.Add(e);
                    Host.Log("E", "AndroidRuntime", e.ToString());
                }
                finally
                {
                    Interlocked.Decrement(ref busy);
                }
            }
        }
    }

    public static class Host
    {
        private static readonly Looper Ui = new Looper();
        private static readonly List<Activity> Activities = new List<Activity>();
        private static readonly List<string> LogLines = new List<string>();
        private static int logShown;
        private static Type launcher;

        internal static readonly List<Exception> Crashes = new List<Exception>();

        public static Application App { get; private set; }

        public static ResourceTable Res { get; private set; }

        public static Manifest Manifest { get; private set; }

        /// <summary>Shown popup menus, alert dialogs and dialog fragments, the newest last.</summary>
        public static List<object> Shown { get; } = new List<object>();

        public static List<string> Toasts { get; } = new List<string>();

        public static Activity Top => Activities.LastOrDefault();

        public static IReadOnlyList<string> LogLinesSoFar
        {
            get
            {
                lock (LogLines)
                    return LogLines.ToList();
            }
        }

        public static void Log(string level, string tag, string message)
        {
            lock (LogLines)
                LogLines.Add($"{level}/{tag}: {message}");
        }

        public static void Post(Action action) => Ui.Enqueue(action);

        /// <summary>Boots the app once, then starts its launcher activity on a fresh activity stack.</summary>
        public static void Launch(Assembly app)
        {
            Run(() =>
            {
                if (App == null)
                    Boot(app);
                foreach (var activity in Activities.ToArray().Reverse())
                    Finish(activity);
                Shown.Clear();
                Toasts.Clear();
                StartActivity(new Intent(App, launcher));
            });
        }

        private static void Boot(Assembly app)
        {
            XNamespace ns = "http://schemas.android.com/apk/res/android";
            var manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root;
            Manifest = new Manifest((string)manifest.Attribute("package"), (string)manifest.Attribute(ns + "versionName"), (int)manifest.Attribute(ns + "versionCode"));
            Res = new ResourceTable(app);
            launcher = app.GetTypes().Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var application = app.GetTypes().Single(type => type.GetCustomAttribute<ApplicationAttribute>() != null);
            App = (Application)Activator.CreateInstance(application, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            App.OnCreate();
        }

        internal static void StartActivity(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            // The new activity is created and resumed within this call; Android's startActivity
            // returns first and launches the activity afterward on the main thread.
            Top?.PerformPause();
            Activities.Add(activity);
            activity.PerformCreate();
            activity.PerformResume();
        }

        internal static void Finish(Activity activity)
        {
            if (!Activities.Contains(activity))
                return;
            var wasTop = activity == Top;
            if (wasTop)
                activity.PerformPause();
            Activities.Remove(activity);
            activity.PerformDestroy();
            // The next activity resumes only after this one is destroyed; Android resumes it
            // first, then stops and destroys the finished one.
            if (wasTop)
                Top?.PerformResume();
        }

        /// <summary>Runs the work on the UI thread, waits until the app is idle, and rethrows what crashed.</summary>
        public static T Run<T>(Func<T> work)
        {
            var result = new TaskCompletionSource<T>();
            Ui.Enqueue(() =>
            {
                try
                {
                    result.SetResult(work());
                }
                catch (Exception e)
                {
                    result.SetException(e);
                }
            });
            var value = result.Task.GetAwaiter().GetResult();
            Ui.WaitIdle();
            if (Crashes.Count > 0)
            {
                var crashes = new AggregateException(Crashes);
                Crashes.Clear();
                throw crashes;
            }
            return value;
        }

        public static void Run(Action work) => Run(() =>
        {
            work();
            return 0;
        });

        public static void Tap(string idOrText, int n = 0) => Run(() =>
        {
            var views = Visible(Layer()).Where(v => IdName(v) == idOrText || (v as TextView)?.Text == idOrText).ToList();
            if (n >= views.Count)
                throw new ArgumentException($"no view '{idOrText}' #{n} on the screen");
            views[n].PerformClick();
        });

        public static void Menu(string title) => Run(() =>
        {
            var menu = Shown.OfType<PopupMenu>().Last();
            menu.Click(menu.Items.First(item => item.TitleFormatted.ToString() == title));
        });

        public static void Swipe(string direction, int row) => Run(() =>
        {
            var list = Visible(Layer()).OfType<RecyclerView>().First(r => r.TouchHelper != null);
            list.TouchHelper.Swipe(list.Holders[row], direction == "left" ? AndroidX.RecyclerView.Widget.ItemTouchHelper.Left : AndroidX.RecyclerView.Widget.ItemTouchHelper.Right);
        });

        public static void Tab(int n) => Run(() => Visible(Layer()).OfType<TabLayout>().First().Pager.CurrentItem = n);

        public static void Button(string text) => Run(() =>
        {
            var dialog = Shown.OfType<AlertDialog>().Last();
            var button = dialog.Buttons.First(b => b.Text == text);
            // The dialog is dismissed before its click handler runs; an Android AlertDialog calls
            // the handler first and dismisses afterward.
            dialog.Dismiss();
            button.Handler?.Invoke(dialog, new DialogClickEventArgs());
        });

        public static void Back() => Run(() =>
        {
            switch (Shown.LastOrDefault())
            {
                case PopupMenu menu:
                    menu.Dismiss();
                    break;
                case AlertDialog dialog:
                    dialog.Dismiss();
                    break;
                case DialogFragment fragment:
                    fragment.Dismiss();
                    break;
                default:
                    Top?.OnBackPressed();
                    break;
            }
        });

        /// <summary>One command of the start program: tap ID|TEXT [N], menu TITLE, swipe left|right ROW, tab N, button TEXT, back.</summary>
        public static void Command(string line)
        {
            var words = line.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1].Trim() : "";
            var last = rest.LastIndexOf(' ');
            switch (words[0])
            {
                case "tap" when last > 0 && int.TryParse(rest.Substring(last + 1), out var n):
                    Tap(rest.Substring(0, last), n);
                    break;
                case "tap":
                    Tap(rest);
                    break;
                case "menu":
                    Menu(rest);
                    break;
                case "swipe":
                    Swipe(rest.Substring(0, last), int.Parse(rest.Substring(last + 1)));
                    break;
                case "tab":
                    Tab(int.Parse(rest));
                    break;
                case "button":
                    Button(rest);
                    break;
                case "back":
                    Back();
                    break;
                default:
                    throw new ArgumentException("unknown command: " + line);
            }
        }

        /// <summary>A text picture of the screen: the top activity's visible views one a line, what is shown over it, then new toasts and log lines.</summary>
        public static string Screen() => Run(() =>
        {
            var picture = new StringBuilder($"== {Top?.GetType().Name ?? "(no activity)"}\n");
            if (Top != null)
                Draw(Top.Content, picture);
            foreach (var shown in Shown)
            {
                switch (shown)
                {
                    case DialogFragment fragment:
                        picture.Append($"-- dialog {fragment.GetType().Name}\n");
                        Draw(fragment.View, picture);
                        break;
                    case AlertDialog dialog:
                        picture.Append($"-- alert: {dialog.Title} {string.Concat(dialog.Buttons.Select(b => $"[{b.Text}]"))}\n");
                        break;
                    case PopupMenu menu:
                        picture.Append($"-- menu: {string.Join(" | ", menu.Items.Select(item => item.TitleFormatted))}\n");
                        break;
                }
            }
            Toasts.ForEach(toast => picture.Append($"toast: {toast}\n"));
            Toasts.Clear();
            lock (LogLines)
            {
                LogLines.Skip(logShown).ToList().ForEach(line => picture.Append(line).Append('\n'));
                logShown = LogLines.Count;
            }
            return picture.ToString();
        });

        private static View Layer() => Shown.OfType<DialogFragment>().LastOrDefault()?.View ?? Top.Content;

        private static string IdName(View view) => view.Id == 0 ? null : Res.Name(view.Id);

        private static IEnumerable<View> Children(View view) => view switch
        {
            ViewPager pager => new[] { pager.GetChildAt(pager.CurrentItem) }.Where(page => page != null),
            ViewGroup group => Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt),
            _ => Enumerable.Empty<View>()
        };

        private static IEnumerable<View> Visible(View view) =>
            view.Visibility != ViewStates.Visible ? Enumerable.Empty<View>() : Children(view).SelectMany(Visible).Prepend(view);

        private static void Draw(View view, StringBuilder picture)
        {
            if (view.Visibility != ViewStates.Visible)
                return;
            var id = IdName(view);
            switch (view)
            {
                case RecyclerView list:
                    picture.Append($"{id}: {list.ChildCount} rows\n");
                    for (var i = 0; i < list.ChildCount; i++)
                        picture.Append($"  row {i}: {string.Join("  ", Visible(list.GetChildAt(i)).OfType<TextView>().Where(t => !string.IsNullOrEmpty(t.Text)).Select(t => $"{IdName(t)}={t.Text}"))}\n");
                    return;
                case TabLayout tabs when tabs.Pager?.Adapter != null:
                    var pager = tabs.Pager;
                    picture.Append($"tabs: {string.Join(" | ", Enumerable.Range(0, pager.Adapter.Count).Select(i => i == pager.CurrentItem ? $"[{pager.Adapter.GetPageTitleFormatted(i)}]" : $"{pager.Adapter.GetPageTitleFormatted(i)}"))}\n");
                    break;
                case Button button:
                    picture.Append(id == null ? $"[{button.Text}]\n" : $"{id} [{button.Text}]\n");
                    break;
                case TextView text when id != null || !string.IsNullOrEmpty(text.Text):
                    picture.Append(id == null ? $"{text.Text}\n" : $"{id}: {text.Text}\n");
                    break;
            }
            foreach (var child in Children(view))
                Draw(child, picture);
        }
    }
}
