// Stand-in for the namespace SF.Common.ModelAccess, which 098's rewarded videos controllers import; none of its members are used.
namespace SF.Common.ModelAccess
{
}
