/*
 * Popup contract that accepts untyped data through WithData.
 */
namespace BRITEVEX.BonusGame.Controller.Popups
{
    public interface IBonusGamePopup
    {
        void WithData(object data);
    }
}
