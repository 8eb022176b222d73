// Stand-in: the namespace Messages.Platform.Logging, which a file of 123 imports; its types stand beside this file.
namespace Messages.Platform.Logging
{
}
