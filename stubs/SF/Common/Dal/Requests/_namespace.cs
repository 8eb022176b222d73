// Stand-in for the SF.Common.Dal.Requests namespace, which 125/SicBo's SicBoApi imports; no type of it is used there.
namespace SF.Common.Dal.Requests
{
}
