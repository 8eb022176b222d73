/*
 * Holds the most recently built history presentation so the next show command can dispose it.
 */
using SF.Common.UI;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.History.Command
{
	internal sealed class CardsHistoryFeatureStorage : ICardsHistoryFeatureStorage
	{
		public PresentationRoot Feature { get; set; }
	}
}
