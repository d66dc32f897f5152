/*
 * Period choices for comparison results, from the newest entries to a chosen period, each with a
 * Description display text.
 */
using System.ComponentModel;

namespace VoyageWPF.Model.Enums
{
	public enum CompareResultFilterEnum
	{
		[Description("Новые")]
		Newest = 0,

		[Description("За последний месяц")]
		LastMonth = 1,

		[Description("За последние 3 месяца")]
		LastThreeMonth = 2,

		[Description("За пол года")]
		HalfYear = 3,

		[Description("За выбранный период")]
		Period = 4
	}
}
