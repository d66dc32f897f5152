/*
 * Date-range choices for event filters; with no Newest option, LastMonth is 0 here.
 */
using System.ComponentModel;

namespace VoyageWPF.Model.Enums
{
	public enum EventFilterDateRangeEnum
	{
		[Description("За последний месяц")]
		LastMonth = 0,

		[Description("За последние 3 месяца")]
		LastThreeMonth = 1,

		[Description("За пол года")]
		HalfYear = 2,

		[Description("За выбранный период")]
		Period = 3,
	}
}
