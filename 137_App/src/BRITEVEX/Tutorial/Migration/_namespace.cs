// The BRITEVEX.Tutorial.Migration namespace, which 130's TutorialModule imports; no type of it is used there and no file holds one.
namespace BRITEVEX.Tutorial.Migration
{
}
