// Stand-in for the SM.Gameplay.Settings namespace: 125/Pachinko's files import it and use nothing of it; the namespace is
// declared so that the using line compiles.
namespace SM.Gameplay.Settings
{
}
