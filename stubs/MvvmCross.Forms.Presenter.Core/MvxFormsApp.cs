// Stands in for MvvmCross.Forms.Presenter.Core (MvvmCross 5's old Forms presenter): MvxFormsApp, the
// Forms Application the app's XAML root derives from, and MvxFormsPagePresenter, which shows a view
// model's page.
using System;
using System.Linq;
using System.Reflection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Xamarin.Forms;

namespace MvvmCross.Forms.Presenter.Core
{
    public class MvxFormsApp : Application
    {
    }

    public class MvxFormsPagePresenter : IMvxViewPresenter
    {
        public MvxFormsPagePresenter()
        {
        }

        public MvxFormsPagePresenter(MvxFormsApp mvxFormsApp)
        {
            MvxFormsApp = mvxFormsApp;
        }

        /// <summary>The app whose MainPage receives the pages; Application.Current when unset.</summary>
        public MvxFormsApp MvxFormsApp { get; set; }

        /// <summary>
        /// Builds the view model by constructor injection and the page named after it
        /// (MainViewModel -> MainPage); the first page becomes the app's NavigationPage root, later
        /// ones are pushed on it.
        /// </summary>
        public virtual void Show(MvxViewModelRequest request)
        {
            var app = (Application)MvxFormsApp ?? Application.Current
                ?? throw new InvalidOperationException("MvxFormsPagePresenter: no MvxFormsApp to show " + request.ViewModelType.Name);
            object viewModel = Mvx.IocConstruct(request.ViewModelType);
            var page = (Page)Activator.CreateInstance(FindPageType(request.ViewModelType));
            page.BindingContext = viewModel;
            (viewModel as MvxViewModel)?.Start();

            if (app.MainPage == null)
                app.MainPage = new NavigationPage(page);
            else
                Push(app.MainPage.Navigation, page);
        }

        // async void: a failed push is raised on the main loop, as a tap handler's would be.
        private static async void Push(INavigation navigation, Page page)
        {
            await navigation.PushAsync(page);
        }

        /// <summary>The view model's own assembly first (both apps have a MainPage), then the others loaded.</summary>
        protected static Type FindPageType(Type viewModelType)
        {
            string pageName = viewModelType.Name.Replace("ViewModel", "Page");
            var assemblies = new[] { viewModelType.Assembly }
                .Concat(AppDomain.CurrentDomain.GetAssemblies().Where(a => a != viewModelType.Assembly));
            foreach (Assembly assembly in assemblies)
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                Type found = types.FirstOrDefault(t => t.Name == pageName && typeof(Page).IsAssignableFrom(t) && !t.IsAbstract);
                if (found != null)
                    return found;
            }
            throw new InvalidOperationException("MvxFormsPagePresenter: no page " + pageName + " for " + viewModelType.FullName);
        }
    }
}
