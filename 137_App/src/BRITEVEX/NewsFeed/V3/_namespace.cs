// The BRITEVEX.NewsFeed.V3 namespace, which 084's news feed imports; no type of it is used there.
namespace BRITEVEX.NewsFeed.V3
{
}
