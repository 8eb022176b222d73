// The namespace BRITEVEX.Trophies.Reward.Presenter, which 109's files import; no type of it is used there.
namespace BRITEVEX.Trophies.Reward.Presenter
{
}
