// Stand-in: the namespace Driver.Utilities.Scripts.Dependencies.SF.Common.UI, which a file of 123 imports; its types stand beside this file.
namespace Driver.Utilities.Scripts.Dependencies.SF.Common.UI
{
}
