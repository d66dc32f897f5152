/*
 * Wraps given content in new windows. Show opens a modeless window of default size, shrunk to the
 * screen minus a margin when the screen is smaller, and owned by the main window when one exists.
 * ShowDialog opens a fixed-size tool window sized to its content, owned by the main window, and
 * blocks until it closes, returning its DialogResult.
 */
using System;
using System.Windows;

namespace VoyageWPF.Model.MVVMCore
{
    public sealed class WindowService : IWindowService
    {
        private const double DEFAULT_HEIGHT = 768;
        private const double DEFAULT_WIDTH = 1025;
        private const double SPACE = 20;

        public WindowService()
        {

        }

        public void Show(String title, FrameworkElement content)
        {
            Uri iconInfo = new Uri("pack://application:,,,/Image/MainIcon.png", UriKind.RelativeOrAbsolute);

            Window window = new Window
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Title = title,
                Content = content,
                SizeToContent = SizeToContent.Manual,
                Height = DEFAULT_HEIGHT > SystemParameters.PrimaryScreenHeight ? SystemParameters.PrimaryScreenHeight - SPACE : DEFAULT_HEIGHT,
                Width = DEFAULT_WIDTH > SystemParameters.PrimaryScreenWidth ? SystemParameters.PrimaryScreenWidth - SPACE : DEFAULT_WIDTH,
            };

            // WPF makes the first window created its MainWindow, so with no main window yet this
            // one becomes it and is centered on screen instead of owned.
            if (window == Application.Current.MainWindow)
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                window.Owner = Application.Current.MainWindow;
            }
            window.Show();
        }

        public bool? ShowDialog(String title, FrameworkElement content)
        {
            // A dialog here always needs the main window as owner, so it throws if none exists.
            if (Application.Current.MainWindow == null) throw new Exception("WTF!?");

            Window window = new Window
            {
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowInTaskbar = false,
                WindowStyle = WindowStyle.ToolWindow,
                Title = title,
                Content = content,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
            };

            return window.ShowDialog();
        }
    }
}
