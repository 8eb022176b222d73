/*
 * Builds the bingo PresentationRoot for a view context, given an auto-close flag.
 */
using SF.Common.UI;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap
{
	public interface ISlotoCardsBingoBuilder
	{
		PresentationRoot Build(IViewContext viewContext, bool allowAutoClose);
	}
}
