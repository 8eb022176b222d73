// Stand-in for the Monosyne.AudioPlayers namespace, which 125/PiggyBank imports; no type of it is used there.
namespace Monosyne.AudioPlayers
{
}
