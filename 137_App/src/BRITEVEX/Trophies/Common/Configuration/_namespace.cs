// The namespace BRITEVEX.Trophies.Common.Configuration, which 109's files import; no type of it is used there.
namespace BRITEVEX.Trophies.Common.Configuration
{
}
