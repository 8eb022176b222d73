// Stand-in for the BRITEVEX.AutofacExtensions.Helpers namespace, which 130's TutorialRootController imports; no type of it is used there.
namespace BRITEVEX.AutofacExtensions.Helpers
{
}
