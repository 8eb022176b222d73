// Stand-in for the BRITEVEX.Contracts.Logging namespace, which 125's missions and mission boosters imports; no type of it is used there.
namespace BRITEVEX.Contracts.Logging
{
}
