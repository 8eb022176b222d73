// Stand-in for the SF.Common.Service.Model namespace, which 094's puzzle card game imports; no type of it is used there.
namespace SF.Common.Service.Model
{
}
