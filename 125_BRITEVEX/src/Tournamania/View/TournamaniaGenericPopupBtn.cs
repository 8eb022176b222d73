/*
 * Buttons of the generic tournament popup: back to lobby or keep playing.
 */
namespace BRITEVEX.Tournamania.View
{
    public enum TournamaniaGenericPopupBtn
    {
        BackToLobby,
        KeepPlaying
    }
}
