// Stand-in for the Monosyne.Core.Movement namespace, which 125/PiggyBank imports; no type of it is used there.
namespace Monosyne.Core.Movement
{
}
