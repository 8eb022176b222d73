/*
 * Two-way lookup between integer hero ids and string game types.
 */
namespace BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor
{
    public interface IHeroGameTypeMap
    {
        string GetGameTypeByHero(int heroId);
        int GetHeroByGameType(string gameType);
    }
}
