// Stand-in for the framework's club model writer (BRITEVEX.Shared.EvteriaClub.IEvteriaClubModelRepositorySaver).
namespace BRITEVEX.Shared.EvteriaClub
{
    public interface IEvteriaClubModelRepositorySaver
    {
        void SetEvteriaClubModel(EvteriaClubModel model);
    }
}
