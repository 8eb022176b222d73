// Stand-in for the SF.Common.ObjectRef namespace, which 094's puzzle card game imports; no type of it is used there.
namespace SF.Common.ObjectRef
{
}
