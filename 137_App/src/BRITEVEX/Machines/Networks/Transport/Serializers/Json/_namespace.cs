// Stand-in written from the program's callers: namespace BRITEVEX.Machines.Networks.Transport.Serializers.Json is used here but not held by this program.

namespace BRITEVEX.Machines.Networks.Transport.Serializers.Json
{
}
