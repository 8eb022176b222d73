// Stand-in for the framework's Core.Managing namespace: 125/DashPoints' service names it in a using line but calls
// none of its types, so only the namespace is declared.
namespace Core.Managing
{
}
