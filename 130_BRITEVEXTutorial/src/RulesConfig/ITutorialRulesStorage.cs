/*
 * Supplies the rules applied to every tutorial type and the rules picked for a given type.
 */
using System.Collections.Generic;
using BRITEVEX.Tutorial.RulesConfig.Interfaces;

namespace BRITEVEX.Tutorial.RulesConfig
{
	public interface ITutorialRulesStorage
	{
		IEnumerable<ICommonTutorialRule> GetCommonRules();
		IEnumerable<ISpecificTutorialRule> GetSpecificRules(string type);
	}
}
