// Stand-in for the namespace BRITEVEX.ThreadingAPI, which 042 (the tournaments win notifications service) imports; no type of it is used there.
namespace BRITEVEX.ThreadingAPI
{
}
