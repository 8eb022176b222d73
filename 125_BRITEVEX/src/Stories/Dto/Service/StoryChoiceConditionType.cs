/*
 * Two choice condition kinds; None is zero and so the default.
 */
namespace BRITEVEX.Stories.Dto.Service
{
	public enum StoryChoiceConditionType
	{
		None,
		Purchase
	}
}
