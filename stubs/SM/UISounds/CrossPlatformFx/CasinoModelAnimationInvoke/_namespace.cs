// Stand-in written from the program's callers: namespace SM.UISounds.CrossPlatformFx.CasinoModelAnimationInvoke is used here but not held by this program.

namespace SM.UISounds.CrossPlatformFx.CasinoModelAnimationInvoke
{
}
