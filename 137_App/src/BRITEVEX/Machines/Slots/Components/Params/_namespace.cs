// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Slots.Components.Params is imported (125's
// multi-engine free spins indicator); the switcher's field lists it was given for are MultiEngineSwitcherExtensions'.

namespace BRITEVEX.Machines.Slots.Components.Params
{
}
