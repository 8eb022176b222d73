// Stand-in for the namespace SF.Common.Controllers.Cdo, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace SF.Common.Controllers.Cdo
{
}
