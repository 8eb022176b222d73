// Stand-in for the SF.Core namespace, which 082 (MultiLanguage) imports; no type of it is used there.
namespace SF.Core
{
}
