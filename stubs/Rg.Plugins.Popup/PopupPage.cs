// Stands in for Rg.Plugins.Popup (1.1+ shape): PopupPage, the page type the library's popups derive
// from, with its animation hooks and background-click rule.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public IPopupAnimation Animation { get; set; } = new ScaleAnimation();

        public bool HasSystemPadding { get; set; } = true;

        protected virtual void OnAppearingAnimationBegin() { }
        protected virtual void OnAppearingAnimationEnd() { }
        protected virtual void OnDisappearingAnimationBegin() { }
        protected virtual void OnDisappearingAnimationEnd() { }

        protected virtual Task OnAppearingAnimationBeginAsync() => Task.CompletedTask;
        protected virtual Task OnAppearingAnimationEndAsync() => Task.CompletedTask;
        protected virtual Task OnDisappearingAnimationBeginAsync() => Task.CompletedTask;
        protected virtual Task OnDisappearingAnimationEndAsync() => Task.CompletedTask;

        /// <summary>False: the back key closes the popup (Page's own answer would try a modal pop).</summary>
        protected override bool OnBackButtonPressed() => false;

        /// <summary>True: a tap on the background closes the popup.</summary>
        protected virtual bool OnBackgroundClicked() => true;

        /// <summary>
        /// What the screen does when the area around the popup is tapped: asks the page, and removes
        /// it from the popup stack when it answers true.
        /// </summary>
        public async Task<bool> SendBackgroundClick()
        {
            bool close = OnBackgroundClicked();
            if (close)
                await PopupNavigation.Instance.RemovePageAsync(this);
            return close;
        }

        // Hooks PopupNavigation runs around Page.SendAppearing / SendDisappearing.
        internal async Task SendAppearingAnimationBegin()
        {
            OnAppearingAnimationBegin();
            await OnAppearingAnimationBeginAsync();
        }

        internal async Task SendAppearingAnimationEnd()
        {
            OnAppearingAnimationEnd();
            await OnAppearingAnimationEndAsync();
        }

        internal async Task SendDisappearingAnimationBegin()
        {
            OnDisappearingAnimationBegin();
            await OnDisappearingAnimationBeginAsync();
        }

        internal async Task SendDisappearingAnimationEnd()
        {
            OnDisappearingAnimationEnd();
            await OnDisappearingAnimationEndAsync();
        }
    }
}
