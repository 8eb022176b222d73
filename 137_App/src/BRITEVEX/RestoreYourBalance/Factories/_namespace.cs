// The restore-your-balance module imports this namespace and uses nothing of it (its commands come from
// BRITEVEX.AutofacExtensions.Factories.ICommandFactory); the namespace is declared so that the using line compiles.
namespace BRITEVEX.RestoreYourBalance.Factories
{
}
