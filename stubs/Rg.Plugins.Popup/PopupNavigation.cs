// Stands in for Rg.Plugins.Popup's navigation: PopupNavigation.Instance (a real stack of shown popups),
// the INavigation extension methods the code calls, the animation types its XAML names, and the
// IPopupNavigation/IPopupAnimation contracts.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }

    /// <summary>Marker of the animation a popup is shown with (nothing is drawn here).</summary>
    public interface IPopupAnimation
    {
    }
}

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation : IPopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigation();

        private readonly List<PopupPage> _stack = new List<PopupPage>();

        /// <summary>The shown popups, the front one last.</summary>
        public IReadOnlyList<PopupPage> PopupStack
        {
            get { lock (_stack) return _stack.ToArray(); }
        }

        /// <summary>
        /// Here and in the other methods the animate flag is ignored: the animation hooks always
        /// run and nothing is drawn, whereas Rg.Plugins.Popup animates only when asked.
        /// </summary>
        public async Task PushAsync(PopupPage page, bool animate = true)
        {
            lock (_stack)
            {
                if (_stack.Contains(page))
                    throw new InvalidOperationException("The popup " + page.GetType().Name + " is already shown");
                _stack.Add(page);
            }
            // Like any shown page, the popup sits under the application, so its resources and
            // inherited bindings resolve.
            if (page.Parent == null)
                page.Parent = Application.Current;
            await page.SendAppearingAnimationBegin();
            page.SendAppearing();
            await page.SendAppearingAnimationEnd();
        }

        public Task PopAsync(bool animate = true)
        {
            PopupPage page;
            lock (_stack)
            {
                if (_stack.Count == 0)
                    throw new InvalidOperationException("No popup is shown");
                page = _stack[_stack.Count - 1];
            }
            return RemovePageAsync(page, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            PopupPage[] pages;
            lock (_stack) pages = _stack.ToArray();
            for (int i = pages.Length - 1; i >= 0; i--)
                await RemovePageAsync(pages[i], animate);
        }

        public async Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            lock (_stack)
            {
                if (!_stack.Contains(page))
                    throw new InvalidOperationException("The popup " + page.GetType().Name + " is not shown");
            }
            await page.SendDisappearingAnimationBegin();
            page.SendDisappearing();
            lock (_stack) _stack.Remove(page);
            await page.SendDisappearingAnimationEnd();
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
            => PopupNavigation.Instance.PushAsync(page, animate);

        public static Task PopAllPopupAsync(this INavigation sender, bool animate = true)
            => PopupNavigation.Instance.PopAllAsync(animate);

        public static Task RemovePopupPageAsync(this INavigation sender, PopupPage page, bool animate = true)
            => PopupNavigation.Instance.RemovePageAsync(page, animate);
    }
}

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions { Center, Left, Right, Top, Bottom }
}

namespace Rg.Plugins.Popup.Animations
{
    /// <summary>The settings the XAML gives; with no screen, nothing is animated.</summary>
    public class ScaleAnimation : IPopupAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        public Easing EasingIn { get; set; } = Easing.SinOut;
        public Easing EasingOut { get; set; } = Easing.SinIn;
        public bool HasBackgroundAnimation { get; set; } = true;
    }
}
