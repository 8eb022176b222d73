/*
 * Shows or hides a widget through two parameterless calls.
 */
namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Presenter
{
	public interface IVisibleWidget
	{
		void ShowWidget();
		void HideWidget();
	}
}
