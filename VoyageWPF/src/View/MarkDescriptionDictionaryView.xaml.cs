using System.Windows;

namespace VoyageWPF.View
{
    /// <summary>
    /// Names the marks; its DataContext is MarkDescriptionDictionaryViewModel.Instance.
    /// </summary>
    public partial class MarkDescriptionDictionaryView : Window
    {
        public MarkDescriptionDictionaryView()
        {
            InitializeComponent();
        }
    }
}
