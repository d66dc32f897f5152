/*
 * Code-behind for a report window whose events grid gets its grouping and sorting in code. Once
 * InitializeComponent has created eventsGrid, the items' default view is grouped and sorted.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using VoyageWPF.Common.Converters;

namespace VoyageWPF.View.EventsViews
{
	public partial class FullReportView : Window
	{
		public FullReportView()
		{
			InitializeComponent();

			var view = (CollectionView)CollectionViewSource.GetDefaultView(eventsGrid.Items);
			// Groups nest in the order added: FacilityName outside, RecTime inside, both through
			// RelativeDateValueConverter, with rows sorted by RecTime ascending.
			view.GroupDescriptions.Add(new PropertyGroupDescription("FacilityName", new RelativeDateValueConverter()));
			view.GroupDescriptions.Add(new PropertyGroupDescription("RecTime", new RelativeDateValueConverter()));
			view.SortDescriptions.Add(new SortDescription("RecTime", ListSortDirection.Ascending));
		}
	}
}
