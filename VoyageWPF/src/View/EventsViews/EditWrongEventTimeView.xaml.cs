/*
 * Sets up the window so that its two grids, sourceGrid and destinationGrid, show their rows
 * grouped first by facility name and then by record time, with both group keys passed through
 * RelativeDateValueConverter, and rows sorted by record time.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VoyageWPF.Common.Converters;

namespace VoyageWPF.View.EventsViews
{
    /// <summary>
    /// Логика взаимодействия для EditWrongEventTimeView.xaml
    /// </summary>
    public partial class EditWrongEventTimeView : Window
    {
        public EditWrongEventTimeView()
        {

            InitializeComponent();

            // Must run after InitializeComponent, which creates sourceGrid; the default view is
            // shared by everything bound to these items.
            CollectionView sourceView = (CollectionView)CollectionViewSource.GetDefaultView(sourceGrid.Items);
            sourceView.GroupDescriptions.Add(new PropertyGroupDescription("FacilityName", new RelativeDateValueConverter())); //Группируем по название объекта
            // Group descriptions nest in the order added, so time groups sit inside facility
            // groups.
            sourceView.GroupDescriptions.Add(new PropertyGroupDescription("RecTime", new RelativeDateValueConverter()));
            sourceView.SortDescriptions.Add(new SortDescription("RecTime", ListSortDirection.Ascending));


            // The same grouping and sorting as the source grid, so both grids line up.
            CollectionView destinationView = (CollectionView)CollectionViewSource.GetDefaultView(destinationGrid.Items);
            destinationView.GroupDescriptions.Add(new PropertyGroupDescription("FacilityName", new RelativeDateValueConverter())); //Группируем по название объекта
            destinationView.GroupDescriptions.Add(new PropertyGroupDescription("RecTime", new RelativeDateValueConverter()));
            destinationView.SortDescriptions.Add(new SortDescription("RecTime", ListSortDirection.Ascending));
        }

       
    }
}
