// Stand-in for the namespace Monosyne.Threading.Tasks, which 042 (the tournaments win notifications service) imports; no type of it is used there.
namespace Monosyne.Threading.Tasks
{
}
