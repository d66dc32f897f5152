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

            // The grids are named in XAML, so they exist only after InitializeComponent; the
            // default view of their items is shared with every other user of the same items.
            CollectionView gridView2 = (CollectionView)CollectionViewSource.GetDefaultView(grid2.Items);
            // Group order matters: site first, then date inside each site, and rows are sorted by
            // RecTime within each group.
            gridView2.GroupDescriptions.Add(new PropertyGroupDescription("FacilityName", new RelativeDateValueConverter())); //Группируем по название объекта
            gridView2.GroupDescriptions.Add(new PropertyGroupDescription("RecTime", new RelativeDateValueConverter()));
            gridView2.SortDescriptions.Add(new SortDescription("RecTime", ListSortDirection.Ascending));


            CollectionView gridView3 = (CollectionView)CollectionViewSource.GetDefaultView(grid3.Items);
            gridView3.GroupDescriptions.Add(new PropertyGroupDescription("FacilityName", new RelativeDateValueConverter())); //Группируем по название объекта
            gridView3.GroupDescriptions.Add(new PropertyGroupDescription("RecTime", new RelativeDateValueConverter()));
            gridView3.SortDescriptions.Add(new SortDescription("RecTime", ListSortDirection.Ascending));
        }

       
    }
}
