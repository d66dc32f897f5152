/*
 * Sets up the main window so its event list is grouped and sorted by record time, and turns
 * double-clicks into view-model commands.
 */
namespace PointMLite.View
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Events;
    using VoyageWPF.Model.MVVMCore;
    using PointMLite.ViewModel;
    using VoyageWPF.Common.Converters;
    using VoyageWPF.Events;
    using System.Windows.Data;
    using System.Windows.Controls;

    /// <summary>
    /// MainView.xaml 的交互逻辑
    /// </summary>
    public partial class MainView : Window
    {

        public MainView()
        {
            InitializeComponent();
            // 搜索结果列表分组，按相对时间描述分组
            var view = (CollectionView)CollectionViewSource.GetDefaultView(eventsGrid.Items);
            // The group key is RecTime passed through the relative-date converter, so rows with
            // different timestamps can share one group; the descending sort on RecTime then puts
            // the newest records first.
            view.GroupDescriptions.Add(new PropertyGroupDescription("RecTime",
                new RelativeDateValueConverter()));
            view.SortDescriptions.Add(new SortDescription("RecTime",
                                        ListSortDirection.Descending));

        }

        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MainViewModel dataContext = this.DataContext as MainViewModel;
            // The command runs only if it reports that it can execute, with no parameter; the
            // eventsGrid handler below does the same for editing event descriptions.
            if (dataContext.EditFileInfoCommand.CanExecute(null))
                dataContext.EditFileInfoCommand.Execute(null);
        }

        private void eventsGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MainViewModel dataContext = this.DataContext as MainViewModel;
            if (dataContext.EditEventsDescriptionCommand.CanExecute(null))
                dataContext.EditEventsDescriptionCommand.Execute(null);
        }
    }
}
