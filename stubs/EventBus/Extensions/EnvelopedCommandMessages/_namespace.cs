// Stand-in: the namespace EventBus.Extensions.EnvelopedCommandMessages, which a file of 123 imports; its types stand beside this file.
namespace EventBus.Extensions.EnvelopedCommandMessages
{
}
