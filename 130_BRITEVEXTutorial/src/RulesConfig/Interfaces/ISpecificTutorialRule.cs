/*
 * Rule that states its own availability and which tutorial types it applies to.
 */
namespace BRITEVEX.Tutorial.RulesConfig.Interfaces
{
	public interface ISpecificTutorialRule
	{
		bool IsAvailable();
		bool IsSuitable(string type);
	}
}
