// Stand-in for the maker's command library namespace (Core.Command), which 125's PlayerProfile imports; no type of it is used there.
namespace Core.Command
{
}
