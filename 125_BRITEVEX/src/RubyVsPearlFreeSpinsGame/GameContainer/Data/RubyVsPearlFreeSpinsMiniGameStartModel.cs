/*
 * Extends the core start model with the round data, the slide ids whose combinations are already
 * complete, and a map from wheel sector to social-coin value; all three are set once in the
 * constructor.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer.Data
{
	public class RubyVsPearlFreeSpinsMiniGameStartModel : MiniGameStartModel
	{
		public readonly RubyVsPearlMiniGameData MiniGameData;

		public readonly List<int> InactiveSlides;

		public readonly Dictionary<int, double> SocialCoinsWheelValues;

		public RubyVsPearlFreeSpinsMiniGameStartModel(MiniGameStartState state, RubyVsPearlMiniGameData miniGameData, List<int> inactiveSlides, Dictionary<int, double> socialCoinsWheelValues)
			: base(state)
		{
			MiniGameData = miniGameData;
			InactiveSlides = inactiveSlides;
			SocialCoinsWheelValues = socialCoinsWheelValues;
		}
	}
}
