// The SF.Common.Images namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace SF.Common.Images
{
}
