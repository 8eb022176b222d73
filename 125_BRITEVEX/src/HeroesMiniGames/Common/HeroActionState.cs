/*
 * Hero indication states; Idle is the default zero value.
 */
namespace BRITEVEX.HeroesMiniGames.Common {
    public enum HeroActionState {
        Idle,
        Active
    }
}
