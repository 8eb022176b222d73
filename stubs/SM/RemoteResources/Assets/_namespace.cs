// Stand-in written from the program's callers: namespace SM.RemoteResources.Assets is used here but not held by this program.

namespace SM.RemoteResources.Assets
{
}
