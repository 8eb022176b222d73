// The program's own namespace BRITEVEX.Machines.Slots.Impl, which 125's OldExpandingWildActionPlanBuilder imports; none of its classes is used in the build
// (the line actions it calls are the reel engine's, ReelsEngine.BaseGame.ActionPlans.Line).
namespace BRITEVEX.Machines.Slots.Impl
{
}
