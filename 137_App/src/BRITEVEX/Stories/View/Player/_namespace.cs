// The BRITEVEX.Stories.View.Player namespace, which 125/Stories' question creator factory imports; no type of it is used there.
namespace BRITEVEX.Stories.View.Player
{
}
