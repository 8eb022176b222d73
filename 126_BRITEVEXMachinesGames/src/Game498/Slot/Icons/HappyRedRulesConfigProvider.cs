// using BRITEVEX.Machines.Constants.Game.Slots.Mappings; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;

namespace BRITEVEX.Machines.Games.Game498.Slot.Icons
{
	/// <summary>
	/// Extends the default fake-reel rules with one replacement rule and a response parameter
	/// builder.
	/// </summary>
	public class HappyRedRulesConfigProvider : DefaultRulesConfigProvider
	{
		public override void Configure()
		{
			base.Configure();
			// Pairs id 21 with the HappyRedConstans.MisteryMinorMajorJackpotIcons set, drawing
			// with the data source's Random. The rule is registered for base rules on bonus reels.
			ReplaceSymbolsBySymbolsFromSource chain = new ReplaceSymbolsBySymbolsFromSource(new[] { 21 }, HappyRedConstans.MisteryMinorMajorJackpotIcons, _configDataSource.Random);
			AddRule(RulesModeType.Base, ReelsModeType.Bonus, chain);
			// Registers a builder that extracts a SpinResponseEx parameter under the key
			// CurrentResponse.
			AddBuilder("CurrentResponse", new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse"));
		}
	}
}
