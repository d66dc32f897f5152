/*
 * Choices for narrowing comparison results: all, by sector or by post.
 */
namespace VoyageWPF.Model.Enums
{
	public enum CompareResultFacilityFilterEnum
	{
		ByAll = 0,
		BySector = 1,
		ByPost = 2,
	}
}
