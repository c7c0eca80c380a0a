/*
 * Base grid for components that read the shared MvxNotifyViewModel context, with helpers to toggle
 * an element's visibility on tap and to round hours to half-hour steps; subclasses override
 * updateLights, which characteristic property changes trigger.
 */
using System;
using Xamarin.Forms;
using Library_BLE_Xamarin.ViewModels;

namespace Library_BLE_Xamarin.Components
{
    public class BaseGrid : Grid
    {
        protected MvxNotifyViewModel bindingContext => (MvxNotifyViewModel)base.BindingContext;

        public BaseGrid()
        {

        }

        /// <summary>
        /// Each call adds a new single-tap recognizer to elementTapped, and every tap flips
        /// elementToHide between visible and hidden.
        /// </summary>
        protected TapGestureRecognizer CreateAnimation(View elementTapped, VisualElement elementToHide, double height = 0)
        {
            var tapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };

            tapGestureRecognizer.Tapped += (sender, args) =>
            {
                elementToHide.IsVisible = !elementToHide.IsVisible;
            };
            elementTapped.GestureRecognizers.Add(tapGestureRecognizer);

            return tapGestureRecognizer;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        protected virtual void CharacteristicPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            updateLights();
        }

        protected virtual void updateLights()
        {
            
        }

        public int GetHalfHours(double hours)
        {
            // Rounds with decimal Math.Round, which takes midpoints to the even value: 1.25 h
            // gives 2.5 and returns 2, while 1.75 h gives 3.5 and returns 4.
            var val = (int)Math.Round((decimal)(hours * 2));
            return val;
        }
    }
}
