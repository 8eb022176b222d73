/*
 * Declares one parameterless method that returns the album name as a string.
 */
namespace BRITEVEX.AceMachine.AlbumIndication.Interactor
{
    internal interface IAceMachineAlbumIndicationInteractor
    {
        string GetAlbumName();
    }
}
