// Stand-in: the namespace BRITEVEX.BIEvents.Api, which a file of 123 imports; its types stand beside this file.
namespace BRITEVEX.BIEvents.Api
{
}
