/*
 * Holds one settable presentation root for the wild card feature.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Command
{
	internal class WildCardFeatureStorage : IWildCardFeatureStorage
	{
		public PresentationRoot Feature { get; set; }
	}
}
