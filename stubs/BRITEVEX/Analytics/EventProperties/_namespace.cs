// Stand-in for the BRITEVEX.Analytics.EventProperties namespace, which 084's news feed imports; no type of it is used there.
namespace BRITEVEX.Analytics.EventProperties
{
}
