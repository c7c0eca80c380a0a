// Stands in for MvvmCross 5's MvvmCross.Platform.* helpers: IMvxTrace/MvxTraceLevel, the plugin bootstrap
// (IMvxPluginLoader, MvxPluginBootstrapAction), MvxMainThreadDispatchingObject and MvxValueConverter.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MvvmCross.Platform.Platform
{
    public enum MvxTraceLevel { Diagnostic, Warning, Error }

    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, Func<string> message);
        void Trace(MvxTraceLevel level, string tag, string message);
        void Trace(MvxTraceLevel level, string tag, string message, params object[] args);
    }
}

namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxBootstrapAction
    {
        void Run();
    }

    public class MvxPluginBootstrapAction<TPlugin> : IMvxBootstrapAction where TPlugin : IMvxPluginLoader, new()
    {
        /// <summary>
        /// Builds the loader itself, whereas MvvmCross's bootstrap action asks its plugin manager
        /// to load the plugin.
        /// </summary>
        public virtual void Run() => new TPlugin().EnsureLoaded();
    }
}

namespace MvvmCross.Platform.Core
{
    public abstract class MvxMainThreadDispatchingObject
    {
        /// <summary>Runs the action on the Forms main thread (at once when already on it).</summary>
        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
        {
            Action run = () =>
            {
                try { action(); }
                catch (Exception e) when (maskExceptions) { Mvx.Trace("Exception masked in InvokeOnMainThread: {0}", e); }
            };
            // Goes straight to the Forms Device dispatcher, whereas MvvmCross hands the action to
            // its registered main-thread dispatcher.
            if (Device.IsInvokeRequired)
                Device.BeginInvokeOnMainThread(run);
            else
                run();
        }
    }
}

namespace MvvmCross.Platform.Converters
{
    public abstract class MvxValueConverter<TFrom, TTo> : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Convert((TFrom)value, targetType, parameter, culture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => ConvertBack((TTo)value, targetType, parameter, culture);

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
