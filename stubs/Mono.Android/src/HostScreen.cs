// Stands in for the screen of an Android device running Xamarin.Forms: pages shown as the main
// page, in navigation, in a flyout or as modals get Appearing/Disappearing when the main loop is
// idle (as renderers would send them); alerts and action sheets are shown on standard output and
// answered from a queue a test can fill (by default with the cancel button).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class HostScreen
    {
        const string AlertSignal = "Xamarin.SendAlert";

        const string ActionSheetSignal = "Xamarin.ShowActionSheet";

        static readonly object Token = new object();

        static readonly List<Page> _appeared = new List<Page>();

        static readonly List<string> _dialogs = new List<string>();

        static readonly List<Exception> _errors = new List<Exception>();

        static readonly ConcurrentQueue<object> _answers = new ConcurrentQueue<object>();

        static List<Page> _shown = new List<Page>();

        static Application _application;

        /// <summary>
        /// The innermost page on screen (the detail's current page under a flyout).
        /// </summary>
        public static Page CurrentPage { get; private set; }

        /// <summary>
        /// Every page that appeared, popups included, in order.
        /// </summary>
        public static IReadOnlyList<Page> Appeared => Copy(_appeared);

        /// <summary>
        /// Every alert and action sheet shown, as printed.
        /// </summary>
        public static IReadOnlyList<string> Dialogs => Copy(_dialogs);

        /// <summary>
        /// What work on the main loop threw (a device would have crashed).
        /// </summary>
        public static IReadOnlyList<Exception> Errors => Copy(_errors);

        /// <summary>
        /// Queues the answer to the next dialog: a bool for an alert (true = accept), the button
        /// text for an action sheet.
        /// </summary>
        public static void Answer(object answer) => _answers.Enqueue(answer);

        internal static void Attach(Application application)
        {
            if (_application != null)
                _application.PageAppearing -= OnPageAppearing;
            _application = application;
            _shown = new List<Page>();
            CurrentPage = null;
            application.PageAppearing += OnPageAppearing;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(Token, AlertSignal);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(Token, ActionSheetSignal);
            MessagingCenter.Subscribe<Page, AlertArguments>(Token, AlertSignal, (sender, args) => ShowAlert(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Token, ActionSheetSignal, (sender, args) => ShowActionSheet(args));
            Looper.Idle = Render;
        }

        /// <summary>
        /// Records and prints an exception that work on the main thread let through.
        /// </summary>
        public static void Crash(Exception error)
        {
            lock (_errors)
                _errors.Add(error);
            Console.Error.WriteLine("[error] " + error);
        }

        /// <summary>
        /// Brings Appearing/Disappearing in line with what is on screen, until showing a page
        /// changes nothing more.
        /// </summary>
        static void Render()
        {
            if (_application == null)
                return;
            for (var pass = 0; pass < 10; pass++)
            {
                var visible = new List<Page>();
                var modals = _application.NavigationProxy.ModalStack;
                Collect(modals.Count > 0 ? modals[modals.Count - 1] : _application.MainPage, visible);
                if (visible.SequenceEqual(_shown))
                    return;
                var gone = _shown.Where(p => !visible.Contains(p)).Reverse().ToList();
                var shown = _shown;
                _shown = visible;
                CurrentPage = visible.LastOrDefault();
                foreach (var page in visible)
                    page.IsPlatformEnabled = true;
                foreach (var page in gone)
                    page.SendDisappearing();
                foreach (var page in visible.Where(p => !shown.Contains(p)))
                    page.SendAppearing();
            }
        }

        static void Collect(Page page, List<Page> visible)
        {
            if (page == null)
                return;
            visible.Add(page);
            if (page is FlyoutPage flyout)
            {
                Collect(flyout.Flyout, visible);
                Collect(flyout.Detail, visible);
            }
            else if (page is IPageContainer<Page> container)
            {
                Collect(container.CurrentPage, visible);
            }
        }

        static void OnPageAppearing(object sender, Page page)
        {
            page.IsPlatformEnabled = true;
            lock (_appeared)
                _appeared.Add(page);
            Console.WriteLine("[page] " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? string.Empty : " \"" + page.Title + "\""));
        }

        static void ShowAlert(AlertArguments args)
        {
            var answer = _answers.TryDequeue(out var queued) ? queued : false;
            var accepted = args.Accept != null && (answer is bool yes ? yes : Equals(answer, args.Accept));
            Record($"[alert] {args.Title}: {args.Message} [{args.Accept}|{args.Cancel}] -> {(accepted ? args.Accept : args.Cancel)}");
            new Handler(Looper.MainLooper).Post(() => args.SetResult(accepted));
        }

        static void ShowActionSheet(ActionSheetArguments args)
        {
            var answer = _answers.TryDequeue(out var queued) ? queued as string : null;
            var buttons = args.Buttons?.ToList() ?? new List<string>();
            var chosen = answer ?? args.Cancel ?? buttons.FirstOrDefault() ?? args.Destruction;
            Record($"[action sheet] {args.Title} [{string.Join("|", buttons)}] cancel={args.Cancel} destruction={args.Destruction} -> {chosen}");
            new Handler(Looper.MainLooper).Post(() => args.SetResult(chosen));
        }

        static void Record(string line)
        {
            lock (_dialogs)
                _dialogs.Add(line);
            Console.WriteLine(line);
        }

        static IReadOnlyList<T> Copy<T>(List<T> list)
        {
            lock (list)
                return list.ToArray();
        }
    }
}
