/*
 * Starts the WPF application. It first makes every element use the current culture's language. It
 * then builds a Unity container that holds the object looker, the container itself, one shared
 * event aggregator and a window service. The aggregator goes into the static event holder before
 * any view is resolved. A settings flag chooses whether the main editing window or the comparison
 * results view opens, each with its view model as data context. Any startup exception is shown in
 * a message box.
 */
using System;
using System.Data.Entity;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Unity;
using Unity.Lifetime;
using VoyageWPF.Model.MVVMCore;
using VoyageWPF.Properties;
using VoyageWPF.View;
using VoyageWPF.View.EventsViews;
using VoyageWPF.ViewModel;
using VoyageWPF.ViewModel.EventsViewModels;

namespace VoyageWPF
{
    public partial class App : Application
    {
        private static IUnityContainer _container;
        private IUnityObjectsLooker _looker;

        private void ApplicationStartup(object sender, StartupEventArgs e)
        {
            try
            {
                FrameworkElement.LanguageProperty.OverrideMetadata(
                    typeof(FrameworkElement),
                    new FrameworkPropertyMetadata(
                        System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo
                        .CurrentCulture.IetfLanguageTag)));

                _container = new UnityContainer();
                _looker = new UnityObjectsLooker(_container);
                _container.RegisterInstance(typeof(IUnityObjectsLooker), _looker);
                _container.RegisterInstance(typeof(IUnityContainer), _container);
                // ContainerControlledLifetimeManager makes the aggregator a single instance, so
                // the one stored below is the same one injected into view models.
                _container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
                _container.RegisterType<IWindowService, WindowService>();
                // Set before any view is resolved, because views subscribe through this static
                // holder in their constructors.
                Model.MVVMCore.EventManager.EventAggregator = _container.Resolve<IEventAggregator>();
                if (Settings.Default.EditMode)
                {
                    MainWindow window = _container.Resolve<MainWindow>();
                    MainViewModel viewModel = _container.Resolve<MainViewModel>();
                    window.DataContext = viewModel;
                    window.Show();
                }
                else
                {
                    var view = _container.Resolve<CompareResultView>();
                    var vm = _container.Resolve<CompareResultViewModel>();
                    view.DataContext = vm;
                    view.Show();
                }
              
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
