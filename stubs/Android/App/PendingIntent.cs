// Stand-in for Android.App.PendingIntent and PendingIntentFlags: an intent handed to another app (here the status
// bar) to start later on the app's behalf. As on Android, one PendingIntent exists per request code and
// equal intent (same action, data, type, package, component and categories); the flags say what happens to an
// existing one.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.App
{
    [Flags]
    public enum PendingIntentFlags
    {
        Mutable = 0x02000000,
        Immutable = 0x04000000,
        UpdateCurrent = 0x08000000,
        CancelCurrent = 0x10000000,
        NoCreate = 0x20000000,
        OneShot = 0x40000000
    }

    public sealed partial class PendingIntent : Java.Lang.Object
    {
        private static readonly List<PendingIntent> Live = new List<PendingIntent>();

        private readonly Context _context;

        private PendingIntent(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            _context = context;
            RequestCode = requestCode;
            Intent = intent;
            Flags = flags;
            CreatorPackage = context.PackageName;
        }

        public string CreatorPackage { get; }
        public int RequestCode { get; }
        public PendingIntentFlags Flags { get; }
        public bool IsCancelled { get; private set; }

        /// <summary>The intent this PendingIntent starts when sent (what the system keeps for it).</summary>
        public Intent Intent { get; private set; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (Live)
            {
                var existing = Live.FirstOrDefault(p => p.CreatorPackage == context.PackageName && p.RequestCode == requestCode && FilterEquals(p.Intent, intent));
                if ((flags & PendingIntentFlags.NoCreate) != 0)
                    return existing;
                if (existing != null)
                {
                    if ((flags & PendingIntentFlags.CancelCurrent) != 0)
                    {
                        existing.CancelLocked();
                    }
                    else
                    {
                        if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                            existing.Intent = intent;
                        return existing;
                    }
                }
                var created = new PendingIntent(context, requestCode, intent, flags);
                Live.Add(created);
                return created;
            }
        }

        public void Cancel()
        {
            lock (Live)
                CancelLocked();
        }

        /// <summary>Starts the intent as the app would; a cancelled PendingIntent can no longer be sent.</summary>
        public void Send()
        {
            lock (Live)
            {
                if (IsCancelled)
                    throw new CanceledException();
                if ((Flags & PendingIntentFlags.OneShot) != 0)
                    CancelLocked();
            }
            _context.StartActivity(Intent);
        }

        private void CancelLocked()
        {
            IsCancelled = true;
            Live.Remove(this);
        }

        private static bool FilterEquals(Intent a, Intent b) =>
            a.Action == b.Action &&
            a.Data?.ToString() == b.Data?.ToString() &&
            a.Type == b.Type &&
            a.Package == b.Package &&
            a.Component?.FlattenToString() == b.Component?.FlattenToString() &&
            (a.Categories ?? new string[0]).OrderBy(c => c).SequenceEqual((b.Categories ?? new string[0]).OrderBy(c => c));

        public sealed class CanceledException : Exception
        {
            public CanceledException() : base("PendingIntent was cancelled") { }
        }
    }
}
