// Stand-in for the BRITEVEX.Messaging.Constants namespace, which 125's PersonalJackpotsService (as an alias) imports; no type of it is used there.
namespace BRITEVEX.Messaging.Constants
{
}
