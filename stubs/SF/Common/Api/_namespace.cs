// Stand-in for the SF.Common.Api namespace, which 131 (UnlockFeature) imports; no type of it is used there.
namespace SF.Common.Api
{
}
