// Stand-in for the SF.Common.Assets.Factory namespace, which 084's video provider imports; no type of it is used there.
namespace SF.Common.Assets.Factory
{
}
