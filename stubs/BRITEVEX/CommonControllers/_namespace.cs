// Stand-in for the BRITEVEX.CommonControllers namespace, which 130's TutorialModule (as SM.CommonControllers) imports; no type of it is used there.
namespace BRITEVEX.CommonControllers
{
}
