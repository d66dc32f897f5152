using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;

namespace VoyageWPF.View {
	/// <summary>
	/// Interaction logic for DeviceSettingsView.xaml
	/// </summary>
	public partial class DeviceSettingsView : Window {

		public DeviceSettingsView() {
			// Loads the window's XAML layout; named controls are usable only afterwards.
			this.InitializeComponent();
		}
	}
}
