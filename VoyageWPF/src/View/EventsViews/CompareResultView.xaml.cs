/*
 * Code-behind for a comparison window whose events grid is grouped and sorted in code.
 * InitializeComponent must run first, because it creates eventsGrid. The default view of the
 * grid's items then gets two nested groupings and an ascending RecTime sort.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VoyageWPF.Common.Converters;

namespace VoyageWPF.View.EventsViews
{
	public partial class CompareResultView : Window
	{
		public CompareResultView()
		{
			InitializeComponent();

			var view = (CollectionView)CollectionViewSource.GetDefaultView(eventsGrid.Items);
			// Groupings apply in the order they are added, so FacilityName forms the outer level
			// and RecTime the inner one, both through RelativeDateValueConverter.
			view.GroupDescriptions.Add(new PropertyGroupDescription("FacilityName", new RelativeDateValueConverter()));
			view.GroupDescriptions.Add(new PropertyGroupDescription("RecTime", new RelativeDateValueConverter()));
			view.SortDescriptions.Add(new SortDescription("RecTime", ListSortDirection.Ascending));
		}

	}
}
