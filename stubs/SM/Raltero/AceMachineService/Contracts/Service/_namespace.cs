// Stand-in for the namespace SM.Raltero.AceMachineService.Contracts.Service (the ace machine server's contracts), which
// 125/AceMachine imports; no type of it is used there.
namespace SM.Raltero.AceMachineService.Contracts.Service
{
}
