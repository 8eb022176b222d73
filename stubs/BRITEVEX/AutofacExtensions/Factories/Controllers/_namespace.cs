// Stand-in for the BRITEVEX.AutofacExtensions.Factories.Controllers namespace, which 128's snakes feature imports; no type of it is used there.
namespace BRITEVEX.AutofacExtensions.Factories.Controllers
{
}
