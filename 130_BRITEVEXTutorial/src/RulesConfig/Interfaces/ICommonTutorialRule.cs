/*
 * Rule deciding availability for any tutorial type passed in.
 */
namespace BRITEVEX.Tutorial.RulesConfig.Interfaces
{
	public interface ICommonTutorialRule
	{
		bool IsAvailable(string type);
	}
}
