// Stand-in for the XLog.Helpers namespace, which 125's PersonalJackpotsService imports; no type of it is used there.
namespace XLog.Helpers
{
}
