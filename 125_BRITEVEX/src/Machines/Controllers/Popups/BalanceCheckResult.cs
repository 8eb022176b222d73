/*
 * Two-way outcome of a balance check; Close is the default zero value.
 */
namespace BRITEVEX.Machines.Controllers.Popups
{
    public enum BalanceCheckResult
    {
        Close, 
        Continue
    }
}
