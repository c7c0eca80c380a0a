// Stands in for MvvmCross 5's MvvmCross.Core.* : MvxNotifyPropertyChanged, MvxViewModel (ShowViewModel),
// MvxApplication (RegisterAppStart), IMvxAppStart, MvxCommand, MvxViewModelRequest and IMvxViewPresenter.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event at once on the calling thread, whereas MvvmCross by default marshals
        /// PropertyChanged to the main thread before raising it.
        /// </summary>
        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(whichProperty));
            return Task.CompletedTask;
        }

        /// <summary>() => Prop raises for the member the expression names.</summary>
        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var body = property.Body is UnaryExpression u ? u.Operand : property.Body;
            if (!(body is MemberExpression member))
                throw new ArgumentException("Expected a property expression like () => Prop", nameof(property));
            return RaisePropertyChanged(member.Member.Name);
        }

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }

    public interface IMvxViewModel
    {
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; set; }
    }

    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        /// <summary>Asks the registered presenter to show the page of <typeparamref name="T"/>.</summary>
        protected bool ShowViewModel<T>() where T : IMvxViewModel
        {
            Mvx.Resolve<IMvxViewPresenter>().Show(new MvxViewModelRequest(typeof(T)));
            return true;
        }

        public virtual void Start()
        {
        }
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    /// <summary>The app start RegisterAppStart registers: shows the first view model.</summary>
    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        public void Start(object hint = null)
        {
            Mvx.Resolve<IMvxViewPresenter>().Show(new MvxViewModelRequest(typeof(TViewModel)));
        }
    }

    public interface IMvxApplication
    {
        void Initialize();
    }

    public class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.RegisterSingleton<IMvxAppStart>(new MvxAppStart<TViewModel>());
        }
    }

    /// <summary>
    /// CanExecute is always true and CanExecuteChanged is never raised here, whereas MvvmCross's
    /// MvxCommand also takes an optional canExecute function and offers RaiseCanExecuteChanged.
    /// </summary>
    public class MvxCommand : ICommand
    {
        private readonly Action _execute;

        public MvxCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute();
    }
}

namespace MvvmCross.Core.Views
{
    public interface IMvxViewPresenter
    {
        void Show(MvvmCross.Core.ViewModels.MvxViewModelRequest request);
    }
}

namespace MvvmCross.Core.Navigation
{
    // Only imported by the code (CharacteristicDetailViewModel.Alarms.cs); nothing in it is used.
    internal static class NamespacePlaceholder
    {
    }
}
