/*
 * Base for launcher-specific badge setters. Each subclass lists the launcher packages it serves
 * and overrides SetBadgeCount. Subclasses that send broadcasts go through TrySendBroadcast, which
 * sends only when the intent can be resolved.
 */
using System.Collections.Generic;
using Android.Content;
using BRITEVEX.XA.Common.Badges.Util;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class BadgeProviderBase : IBadgeProvider
    {
        protected readonly Context Context;
        protected readonly ComponentName ComponentName;

        /// <summary>
        /// A new empty list is built on each access, so CheckIfSupported returns false unless a
        /// subclass overrides this.
        /// </summary>
        protected virtual List<string> SupportedLaunchers => new List<string>();

        protected BadgeProviderBase(Context context, ComponentName componentName)
        {
            Context = context;
            ComponentName = componentName;
        }

        public bool CheckIfSupported(string launcher) => SupportedLaunchers.Contains(launcher);

        /// <summary>
        /// The base sends nothing and reports false.
        /// </summary>
        public virtual bool SetBadgeCount(int badgeCount) => false;

        protected bool TrySendBroadcast(Intent intent)
        {
            // The boolean returned is the resolve check itself, so false means no broadcast was
            // sent.
            bool resolve = BroadcastHelper.CanResolveBroadcast(Context, intent);
            if (resolve) Context.SendBroadcast(intent);

            return resolve;
        }
    }
}
