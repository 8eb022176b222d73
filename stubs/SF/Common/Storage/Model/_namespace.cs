// Stand-in for the SF.Common.Storage.Model namespace, which 125's ILevelMapAvatarView imports; no type of it is used there.
namespace SF.Common.Storage.Model
{
}
