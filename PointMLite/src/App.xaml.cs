/*
 * Boots the application: sets the UI language to the current culture, fills a Unity container,
 * then creates the main window with its view model; startup errors appear in message boxes.
 */
using Microsoft.Practices.Prism.Events;
using Unity;
using Unity.Lifetime;
using PointMLite.View;
using PointMLite.ViewModel;
using System;
using System.Windows;
using System.Windows.Markup;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;
using EventManager = VoyageWPF.Model.MVVMCore.EventManager;

namespace PointMLite
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Registered into itself so resolved types can depend on IUnityContainer and receive this
        /// instance.
        /// </summary>
        private static IUnityContainer _container;
        private IUnityObjectsLooker _looker;

        private void ApplicationStartup(object sender, StartupEventArgs e)
        {
            try 
            {
                // Makes WPF bindings format numbers and dates by the user's culture instead of the
                // default en-US.
                FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(
                XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));
                _container = new UnityContainer();
                _looker = new UnityObjectsLooker(_container);
                _container.RegisterInstance<IUnityObjectsLooker>(_looker);
                _container.RegisterInstance<IUnityContainer>(_container);
                // Singleton lifetime, so every resolver shares one aggregator.
                _container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
                // Transient: each resolve gets a new instance.
                _container.RegisterType<IWindowService, WindowService>();
                // Must come before resolving views, since SelectedFileInfoView subscribes through
                // this static in its constructor.
                EventManager.EventAggregator = _container.Resolve<IEventAggregator>();
                var view = _container.Resolve<MainView>();
                var viewModel = _container.Resolve<MainViewModel>();
                view.DataContext = viewModel;
                view.Show();
            }
            catch (ArgumentException)
            {
                // An ArgumentException gets a fixed database message instead of its own text.
                MessageBox.Show(string.Format("Вы попытались открыть старую версию базы данных. Необходимо создать новую базу данных."), "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
