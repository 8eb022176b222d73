// The BRITEVEX.NewsFeed.API.Model namespace, which 084's news feed imports; no type of it is used there.
namespace BRITEVEX.NewsFeed.API.Model
{
}
