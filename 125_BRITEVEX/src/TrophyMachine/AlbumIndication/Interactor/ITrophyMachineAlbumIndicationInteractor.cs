/*
 * Supplies the album name for the trophy machine album indication.
 */
namespace BRITEVEX.TrophyMachine.AlbumIndication.Interactor
{
    internal interface ITrophyMachineAlbumIndicationInteractor
    {
        string GetAlbumName();
    }
}
