using SF.Common.UI;
using SM.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap
{
	public interface ISlotoCardsBingoBuilder
	{
		/// <summary>
		/// allowAutoClose is passed into the presentation being built.
		/// </summary>
		PresentationRoot Build(IViewContext viewContext, bool allowAutoClose);
	}
}
