// Stand-in for the framework's analytics extensions namespace (BRITEVEX.Analytics.Extensions), which 098's analytics
// imports; none of its members are used.
namespace BRITEVEX.Analytics.Extensions
{
}
