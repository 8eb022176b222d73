/*
 * Mission character view with text, icon and centering setters, clear and empty states, and free
 * spins on and off.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.StoriesMissions.Presenter.ViewContract
{
    public interface IStoriesMissionCharacterView : IPresenterView
    {
        void SetCharacterText(string text);
        void SetCharacterIcon(AbstractNode characterIcon);
        void ClearCharacter();
        void SetEmpty();
        void SetTextIsCentered(bool isCentered);
        void TurnFreeSpinsOn();
        void TurnFreeSpinsOff();
    }
}
