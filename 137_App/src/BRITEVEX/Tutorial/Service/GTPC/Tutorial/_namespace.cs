// The BRITEVEX.Tutorial.Service.GTPC.Tutorial namespace, which 130's TutorialModule imports; no type of it is used there and no file holds one.
namespace BRITEVEX.Tutorial.Service.GTPC.Tutorial
{
}
