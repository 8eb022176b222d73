/*
 * No-op badge provider that reports every launcher as unsupported and never sets a count, always
 * returning false.
 */
using Android.Content;

namespace BRITEVEX.XA.Common.Badges
{
	public class BadgeProviderStub : IBadgeProvider
	{
		public bool CheckIfSupported(string launcher)
		{
			return false;
		}

		public bool SetBadgeCount(int badgeCount)
		{
			return false;
		}
	}
}
