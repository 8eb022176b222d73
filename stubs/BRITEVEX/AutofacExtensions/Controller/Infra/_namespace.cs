// Stand-in for the BRITEVEX.AutofacExtensions.Controller.Infra namespace, which 125/PiggyBank imports; no type of it is used there.
namespace BRITEVEX.AutofacExtensions.Controller.Infra
{
}
