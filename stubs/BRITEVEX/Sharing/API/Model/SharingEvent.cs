// Stand-in for BRITEVEX.Sharing.API.Model.SharingEvent (the framework's sharing contract): which event a sharing tells of.
namespace BRITEVEX.Sharing.API.Model
{
    public enum SharingEvent
    {
        SagaJackpot,
        LevelUp,
        COMPLETE_SET_WON,
        FinishAlbum,
        Receive
    }
}
