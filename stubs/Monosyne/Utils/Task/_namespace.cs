// Stand-in for the namespace Monosyne.Utils.Task, which 125/Auctions imports; no type of it is used there.
namespace Monosyne.Utils.Task
{
}
