// Stand-in for the SM.Classic.Model.MachineLayout.Impl namespace: 125/Pachinko's files import it and use nothing of it; the namespace is
// declared so that the using line compiles.
namespace SM.Classic.Model.MachineLayout.Impl
{
}
