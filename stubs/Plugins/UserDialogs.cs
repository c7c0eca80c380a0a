// Stands in for Acr.UserDialogs 6: every alert, toast, error and loading is printed as one line and
// kept in UserDialogs.Log; a confirm takes its answer from whoever drives the program (UserDialogs.ConfirmAnswer).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum MaskType { Black, Gradient, Clear, None }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        void HideLoading();
        void ShowError(string message, int timeoutMillis = 2000);
        void ShowLoading(string title = null, MaskType? maskType = null);
        IDisposable Toast(string title, TimeSpan? dismissTimer = null);
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogs();

        /// <summary>Answers a confirm (given its message): the host's stdin or a test. Null: every confirm answers false.</summary>
        public static Func<string, Task<bool>> ConfirmAnswer { get; set; }

        /// <summary>Every printed dialog line, oldest first.</summary>
        public static List<string> Log { get; } = new List<string>();

        private bool _loading;

        /// <summary>Called by the Android head with its activity; dialogs need no screen here.</summary>
        public static void Init(object activity)
        {
            Instance = new UserDialogs();
        }

        private static void Print(string kind, params string[] parts)
        {
            var shown = new List<string>();
            foreach (string part in parts)
                if (!string.IsNullOrEmpty(part))
                    shown.Add(part);
            string line = ("[" + kind + "] " + string.Join(" | ", shown)).TrimEnd();
            lock (Log) Log.Add(line);
            Console.WriteLine(line);
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            Print("alert", message, title);
            return new Dismissal();
        }

        public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            Print("confirm", message, title, okText == null ? null : "ok=" + okText, cancelText == null ? null : "cancel=" + cancelText);
            Task<bool> answer = ConfirmAnswer?.Invoke(message) ?? Task.FromResult(false);
            if (cancelToken.HasValue && cancelToken.Value.CanBeCanceled)
            {
                // A cancelled confirm is dismissed unanswered, which reads as "no".
                var cancelled = new TaskCompletionSource<bool>();
                using (cancelToken.Value.Register(() => cancelled.TrySetResult(false)))
                    return await await Task.WhenAny(answer, cancelled.Task);
            }
            return await answer;
        }

        public void HideLoading()
        {
            if (!_loading)
                return;
            _loading = false;
            Print("loading-hidden");
        }

        public void ShowError(string message, int timeoutMillis = 2000)
        {
            Print("error", message);
        }

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            _loading = true;
            Print("loading", title);
        }

        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            Print("toast", title);
            return new Dismissal();
        }

        private sealed class Dismissal : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
