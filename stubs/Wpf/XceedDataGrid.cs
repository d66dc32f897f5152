// Stand-in for Xceed's DataGrid for WPF (xcdg:DataGridControl), which no registry serves here:
// WPF's own DataGrid under the name and XML namespace that the views use.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/datagrid", "Xceed.Wpf.DataGrid")]

namespace Xceed.Wpf.DataGrid
{
    public class DataGridControl : System.Windows.Controls.DataGrid
    {
    }
}
