// Stand-in for the SF.Common.Dal.Legacy.Params namespace, which 125's MissionsApi imports; no type of it is used there.
namespace SF.Common.Dal.Legacy.Params
{
}
