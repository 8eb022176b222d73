// The BRITEVEX.Tutorial.Commands.Challenges.Provider namespace, which 130's TutorialModule imports; no type of it is used there and no file holds one.
namespace BRITEVEX.Tutorial.Commands.Challenges.Provider
{
}
