using System.ComponentModel;

namespace VoyageWPF.Model.Enums
{
	/// <summary>
	/// Date ranges for event filters, where Period means a user-chosen range.
	/// </summary>
	public enum EventFilterDateRangeEnum
	{
		[Description("За последний месяц")]
		Month = 0,

		[Description("За последние 3 месяца")]
		Quarter = 1,

		[Description("За пол года")]
		SixMonth = 2,

		[Description("За выбранный период")]
		Range = 3,
	}
}
