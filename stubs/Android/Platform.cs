// Stand-in of Xamarin.Forms' Android platform: the main thread's loop, the platform services
// Forms.Init sets, and the part of the platform that shows pages - pages get Appearing and
// Disappearing as they come and go, and the renderers the head exports are made for the elements
// of a shown page. The device's screen (stubs/Launcher) reads VisiblePages.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
#pragma warning disable CS0618 // MasterDetailPage is what the app uses
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The main (UI) thread: a queue of work run one item at a time on the thread that made it.
    /// </summary>
    public sealed class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        Thread thread = Thread.CurrentThread;
        long lastWork = Stopwatch.GetTimestamp();
        static int httpInFlight;

        public static new MainThread Current { get; private set; }

        public MainThread()
        {
            Current = this;
            SetSynchronizationContext(this);
            DiagnosticListener.AllListeners.Subscribe(new HttpWatcher());
        }

        public bool IsMainThread => Thread.CurrentThread == thread;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Add((d, state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(s => { try { d(s); } finally { done.Set(); } }, state);
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>
        /// Runs the queued work until the app is idle: nothing queued, no web request open and
        /// nothing run for quietMs (the longest delay the app waits between steps), or until
        /// maxWait has passed.
        /// </summary>
        public void RunUntilIdle(int quietMs = 500, int maxWaitMs = 15000)
        {
            var started = Stopwatch.StartNew();
            lastWork = Stopwatch.GetTimestamp();
            // The thread that runs the loop is the main thread.
            thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            Platform.Refresh();
            while (started.ElapsedMilliseconds < maxWaitMs)
            {
                if (queue.TryTake(out var work, 20))
                {
                    try
                    {
                        work.Item1(work.Item2);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("[phone] unhandled exception: " + e);
                    }
                    Platform.Refresh();
                    lastWork = Stopwatch.GetTimestamp();
                }
                else if (Volatile.Read(ref httpInFlight) == 0 && Stopwatch.GetElapsedTime(lastWork).TotalMilliseconds >= quietMs)
                {
                    // Work done outside the loop (a touch) may have changed the pages too.
                    Platform.Refresh();
                    if (queue.Count == 0)
                        return;
                }
            }
        }

        /// <summary>
        /// Counts the web requests the app has open, from HttpClient's own diagnostics.
        /// </summary>
        sealed class HttpWatcher : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, name => true);
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                    Interlocked.Increment(ref httpInFlight);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                    Interlocked.Decrement(ref httpInFlight);
            }

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }
    }

    sealed class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !MainThread.Current.IsMainThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light in this stub, whereas Xamarin.Forms reports the device's dark or light
        /// mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            MainThread.Current.Post(_ => action(), null);
        }

        public Ticker CreateTicker()
        {
            return new LoopTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Title: return 24;
                case NamedSize.Header: return 14;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await new HttpClient().GetAsync(uri, cancellationToken);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync() : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new AppStore();
        }

        public void OpenUriAction(Uri uri)
        {
            // Only prints the address here, whereas Xamarin.Forms on Android starts an activity to
            // view it.
            Console.WriteLine("[phone] open " + uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => MainThread.Current.Post(__ =>
            {
                if (!callback())
                    timer.Dispose();
            }, null), null, interval, interval);
        }

        public void QuitApplication()
        {
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // A fixed guess for every view, whatever it holds, whereas Xamarin.Forms measures the
            // native control: for constraints of 360 wide and infinite height, Math.Min gives 100
            // and 20, so the view asks for 100 by 20.
            return new SizeRequest(new Size(Math.Min(widthConstraint, 100), Math.Min(heightConstraint, 20)));
        }

        sealed class LoopTicker : Ticker
        {
            Timer timer;

            protected override void EnableTimer()
            {
                timer = new Timer(_ => MainThread.Current.Post(__ => SendSignals(), null), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                timer?.Dispose();
                timer = null;
            }
        }
    }

    /// <summary>
    /// The app's own storage: a folder in the device's folder (BARO_DEVICE_DIR, else the user's
    /// local application data).
    /// </summary>
    sealed class AppStore : IIsolatedStorageFile
    {
        static string Full(string path)
        {
            var folder = Environment.GetEnvironmentVariable("BARO_DEVICE_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BaroApp");
            return Path.Combine(folder, "store", path);
        }

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }

    sealed class PhoneInfo : DeviceInfo
    {
        /// <summary>
        /// The screen is fixed in this stub and matches the stub's display metrics (1080 / 3 = 360
        /// and 1920 / 3 = 640), whereas Xamarin.Forms reads the device's real screen.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    public static class Platform
    {
        static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();
        static readonly ConditionalWeakTable<VisualElement, global::Android.Views.View> focusViews = new ConditionalWeakTable<VisualElement, global::Android.Views.View>();
        static readonly ConditionalWeakTable<VisualElement, object> seen = new ConditionalWeakTable<VisualElement, object>();
        static List<Page> shown = new List<Page>();
        static global::Android.App.Activity activity;

        internal static void Init(global::Android.Content.Context context)
        {
            activity = context as global::Android.App.Activity;
            if (MainThread.Current == null || !MainThread.Current.IsMainThread)
                new MainThread();
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        internal static void Show(Application application)
        {
            shown = new List<Page>();
            Refresh();
        }

        public static IVisualElementRenderer GetRenderer(VisualElement element)
        {
            return renderers.TryGetValue(element, out var renderer) ? renderer : null;
        }

        /// <summary>
        /// The pages on the screen from the bottom up: the main page's shown part (the menu only
        /// while it is open, the detail page and a navigation page's current page), the top modal
        /// page, then the open popups.
        /// </summary>
        public static IReadOnlyList<Page> VisiblePages
        {
            get
            {
                var pages = new List<Page>();
                var main = Application.Current?.MainPage;
                if (main == null)
                    return pages;
                var modal = main.Navigation.ModalStack.LastOrDefault();
                AddShown(modal ?? main, pages);
                pages.AddRange(PopupNavigation.Instance.PopupStack);
                return pages;
            }
        }

        static void AddShown(Page page, List<Page> pages)
        {
            pages.Add(page);
            if (page is MasterDetailPage masterDetail)
            {
                if (masterDetail.IsPresented)
                    AddShown(masterDetail.Master, pages);
                AddShown(masterDetail.Detail, pages);
            }
            else if (page is NavigationPage navigation && navigation.CurrentPage != null)
            {
                AddShown(navigation.CurrentPage, pages);
            }
            else if (page is TabbedPage tabbed && tabbed.CurrentPage != null)
            {
                AddShown(tabbed.CurrentPage, pages);
            }
        }

        /// <summary>
        /// Run after each piece of main-thread work: pages that left the screen get Disappearing,
        /// new ones Appearing, and the elements of shown pages get their renderers.
        /// </summary>
        internal static void Refresh()
        {
            var visible = VisiblePages.Where(p => p != null && !(p is Rg.Plugins.Popup.Pages.PopupPage)).ToList();
            var gone = shown.Where(p => !visible.Contains(p)).ToList();
            var added = visible.Where(p => !shown.Contains(p)).ToList();
            shown = visible;
            foreach (var page in gone)
                page.SendDisappearing();
            foreach (var page in added)
            {
                page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
            foreach (var page in VisiblePages)
            {
                page.IsPlatformEnabled = true;
                foreach (var element in Descendants(page).OfType<VisualElement>())
                    Prepare(element);
            }
        }

        /// <summary>
        /// The element and everything it shows, list rows included.
        /// </summary>
        public static IEnumerable<Element> Descendants(Element element)
        {
            yield return element;
            IEnumerable<Element> children;
            if (element is ListView list)
            {
                var header = list.Header as Element;
                var rows = list.IsGroupingEnabled
                    ? Enumerable.Range(0, list.TemplatedItems.Count).Select(i => ((ITemplatedItemsList<Cell>)list.TemplatedItems).GetGroup(i)).SelectMany(group => new Element[] { group.HeaderContent }.Concat(group))
                    : list.TemplatedItems.Cast<Element>();
                children = (header != null ? new[] { header } : new Element[0]).Concat(rows.ToList());
            }
            else if (element is ViewCell cell)
                children = cell.View != null ? new Element[] { cell.View } : new Element[0];
            else if (element is MasterDetailPage || element is NavigationPage || element is TabbedPage)
                children = new Element[0];
            else
                children = ((IElementController)element).LogicalChildren.ToList();
            foreach (var child in children)
                foreach (var descendant in Descendants(child))
                    yield return descendant;
        }

        static void Prepare(VisualElement element)
        {
            if (seen.TryGetValue(element, out _))
                return;
            seen.Add(element, null);
            // A focus request is met by setting IsFocused and the activity's focus directly; no
            // native view is asked to take the focus, unlike on a device.
            element.FocusChangeRequested += (sender, e) =>
            {
                SetFocus(element, e.Focus);
                e.Result = true;
            };
            // An element whose type has no registered renderer gets none in this stub, whereas
            // Xamarin.Forms makes a renderer for every element it shows.
            var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, activity);
            if (renderer != null)
            {
                renderers.Add(element, renderer);
                renderer.SetElement(element);
            }
        }

        internal static void Attach(global::Android.Views.View view)
        {
            view.AttachedWindow = activity?.Window;
        }

        /// <summary>
        /// Focusing a field gives it the activity's focus and opens the keyboard; unfocusing
        /// takes the focus away.
        /// </summary>
        public static void SetFocus(VisualElement element, bool focus)
        {
            ((IElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focus);
            if (activity == null)
                return;
            var view = GetFocusView(element);
            if (focus)
            {
                activity.CurrentFocus = view;
                global::Android.Views.InputMethods.InputMethodManager.KeyboardHidden = false;
            }
            else if (activity.CurrentFocus == view)
            {
                activity.CurrentFocus = null;
            }
        }

        static global::Android.Views.View GetFocusView(VisualElement element)
        {
            var control = GetRenderer(element)?.GetType().GetProperty("Control")?.GetValue(GetRenderer(element)) as global::Android.Views.View;
            if (control != null)
                return control;
            return focusViews.GetValue(element, _ =>
            {
                var view = new global::Android.Views.View();
                Attach(view);
                return view;
            });
        }
    }
}
