// The namespace BRITEVEX.ClansTournaments.Common.Exceptions, which 042's ended arena data interactor imports; no type of it is used there.
namespace BRITEVEX.ClansTournaments.Common.Exceptions
{
}
