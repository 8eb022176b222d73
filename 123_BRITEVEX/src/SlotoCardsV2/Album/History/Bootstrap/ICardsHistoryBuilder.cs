/*
 * Contract for building the history presentation bound to a view context.
 */
using SF.Common.UI;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.History.Bootstrap
{
	internal interface ICardsHistoryBuilder
	{
		PresentationRoot Build(IViewContext context);
	}
}
