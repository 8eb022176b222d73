// Stand-in for the Core.Machine namespace, which 125's level map item views import; no type of it is used there.
namespace Core.Machine
{
}
