// Stand-in for the SM.HeroGame.Manager namespace: 125/Pachinko's files import it and use nothing of it; the namespace is
// declared so that the using line compiles.
namespace SM.HeroGame.Manager
{
}
