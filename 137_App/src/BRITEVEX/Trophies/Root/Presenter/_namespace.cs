// The namespace BRITEVEX.Trophies.Root.Presenter, which 109's files import; no type of it is used there.
namespace BRITEVEX.Trophies.Root.Presenter
{
}
