// Stand-in for the framework's club model reader (BRITEVEX.Shared.EvteriaClub.IEvteriaClubModelRepositoryProvider): empty until a model is stored.
namespace BRITEVEX.Shared.EvteriaClub
{
    public interface IEvteriaClubModelRepositoryProvider
    {
        bool IsEmpty { get; }
    }
}
