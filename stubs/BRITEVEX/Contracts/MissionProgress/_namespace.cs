// Stand-in for the BRITEVEX.Contracts.MissionProgress namespace, which 125's MilestoneInfoDto imports; no type of it is used there.
namespace BRITEVEX.Contracts.MissionProgress
{
}
