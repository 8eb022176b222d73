// Stand-in for the Melretix.Missions.Statuses namespace, which 125's MilestoneInfoDto imports; no type of it is used there.
namespace Melretix.Missions.Statuses
{
}
