/*
 * Exercises local notifications and launcher badges, each test in a freshly started app.
 * Notifications are scheduled through INotificationProcessor as WorkManager unique work named
 * "LocalNotifications". The tests then poll the work states and the NotificationManager's active
 * notifications until they settle. Badge tests install a home launcher with its receiver or
 * content provider in the package manager. They call BadgeService on the host thread and check
 * what reached the sent-broadcast list or a RecordingProvider. Every test begins with
 * StartFreshProcess, which resets BadgeService and NotificationChannelProvider statics by
 * reflection before the app starts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Service.Notification;
using AndroidX.Work;
using BRITEVEX.App;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Shared.Notifications;
using BRITEVEX.XA.Common.Badges;
using BRITEVEX.XA.Common.Notifications;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Local notifications scheduled through 133's processor (WorkManager → LocalNotificationWorker →
    /// LocalNotificationService → NotificationManager), gated by the player's "notifications enabled" setting,
    /// and the launcher badge set through BadgeService.
    /// </summary>
    [Collection("App")]
    public class NotificationsAndBadgesTests
    {
        /// <summary>
        /// The unique work name the processor enqueues under; Work reads every entry recorded for
        /// it.
        /// </summary>
        private const string WorkName = "LocalNotifications";
        /// <summary>
        /// Compared with the tap intent's component and with the class name sent alongside badge
        /// counts.
        /// </summary>
        private static readonly string LauncherActivity = typeof(GameActivity).FullName;

        /// <summary>133 keeps the chosen badge provider, the last count and the created channel in statics, which
        /// live as long as the app's process; each start here is a new process, as on a phone.</summary>
        private static TestApp StartFreshProcess()
        {
            // The chosen provider and the last count are reset to their defaults: null for a
            // reference type, and Activator.CreateInstance's zero value for a value type such as
            // int. GetField returns null for a name that no longer exists, so a renamed field
            // fails here with a NullReferenceException.
            foreach (var name in new[] { "_badgeProvider", "_lastVisibleCount" })
            {
                var field = typeof(BadgeService).GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
            // Clearing the cached channel provider makes the new app create its notification
            // channel again.
            typeof(NotificationChannelProvider).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            return TestApp.Start();
        }

        /// <summary>
        /// The due time is local time DateTime.Now plus inMillis, so the work's initial delay comes
        /// out slightly under inMillis once time has passed.
        /// </summary>
        private static ScheduledNotification Gift(string title, string text, int inMillis) =>
            new ScheduledNotification(new LocalNotificationMessage(title, text, (int)NotificationMessageType.Gift, 0), DateTime.Now.AddMilliseconds(inMillis));

        private static NotificationManager Notifications(TestApp app) =>
            (NotificationManager)app.Application.GetSystemService(Context.NotificationService);

        /// <summary>
        /// Returns all work recorded under the name, including cancelled and finished entries, not
        /// just pending ones.
        /// </summary>
        private static IList<WorkInfo> Work(TestApp app) => WorkManager.GetInstance(app.Application).GetWorkInfosForUniqueWork(WorkName);

        /// <summary>
        /// Polls every 20 ms. The condition is checked before the clock, so a condition already
        /// true passes at once. Otherwise the assertion fails with "timed out" once timeoutMillis
        /// (5000 by default) has elapsed.
        /// </summary>
        private static void WaitUntil(Func<bool> condition, int timeoutMillis = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMillis, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// False on an empty list, so a wait cannot pass before anything is enqueued. Only
        /// Succeeded, Failed and Cancelled count as finished; Enqueued, Running and Blocked keep
        /// the wait going.
        /// </summary>
        private static bool AllFinished(IList<WorkInfo> work) =>
            work.Count > 0 && work.All(w => w.GetState() == WorkInfo.State.Succeeded || w.GetState() == WorkInfo.State.Failed || w.GetState() == WorkInfo.State.Cancelled);

        [Fact]
        public void A_scheduled_notification_is_shown_by_the_worker_when_notifications_are_enabled()
        {
            using (var app = StartFreshProcess())
            {
                // Never set by the player: the app turns notifications on.
                Assert.True(app.Resolve<IAppSettings>().NotificationsEnabled.Value);
                var processor = app.Resolve<INotificationProcessor>();

                processor.ScheduleNotifications(new[] { Gift("Free coins", "Your gift is waiting", 1000) });

                // Single asserts that one schedule call produced exactly one unique work entry.
                var pending = Work(app).Single();
                Assert.Equal(WorkInfo.State.Enqueued, pending.GetState());
                // The delay is derived from the due time at scheduling. A gift due in 1000 ms has
                // lost a few milliseconds by then, so the range is 1..1000 rather than exactly
                // 1000.
                Assert.InRange(pending.InitialDelayMillis, 1, 1000);
                // Nothing is shown before the delay runs out, which proves the worker, not the
                // schedule call, posts the notification.
                Assert.Empty(Notifications(app).GetActiveNotifications());

                WaitUntil(() => Notifications(app).GetActiveNotifications().Length > 0);
                // The notification can appear before the work reaches a finished state, so both
                // are waited for separately.
                WaitUntil(() => AllFinished(Work(app)));
                Assert.Equal(WorkInfo.State.Succeeded, Work(app).Single().GetState());

                StatusBarNotification shown = Notifications(app).GetActiveNotifications().Single();
                Assert.Equal((int)NotificationIdMessages.Local, shown.Id);
                Assert.Equal("Free coins", shown.Notification.Extras.GetString(Notification.ExtraTitle));
                Assert.Equal("Your gift is waiting", shown.Notification.Extras.GetString(Notification.ExtraText));
                Assert.Equal("Free coins", shown.Notification.TickerText);
                Assert.Equal(NotificationChannelProvider.DefaultChannelId, shown.Notification.ChannelId);
                // The channel is read back from the NotificationManager, so this checks the
                // importance the channel was really created with.
                Assert.Equal(NotificationImportance.High, Notifications(app).GetNotificationChannel(NotificationChannelProvider.DefaultChannelId).Importance);

                // A tap opens the launcher activity with the message and where it came from.
                var tap = shown.Notification.ContentIntent.Intent;
                Assert.Equal(LauncherActivity, tap.Component.ClassName);
                Assert.True(tap.GetBooleanExtra("OPENED_FROM_NTF", false));
                Assert.Equal("LOCAL", tap.GetStringExtra("NOTIFICATION_TYPE"));
                Assert.Equal("Free coins", tap.ToNotificationMessageOrNull()?.Title);
            }
        }

        [Fact]
        public void A_scheduled_notification_is_not_shown_when_the_player_turned_notifications_off()
        {
            using (var app = StartFreshProcess())
            {
                var processor = app.Resolve<INotificationProcessor>();
                // As the profile's notifications checkbox does.
                app.Resolve<IAppSettings>().NotificationsEnabled.Value = false;

                processor.ScheduleNotifications(new[] { Gift("Free coins", "Your gift is waiting", 100) });

                WaitUntil(() => AllFinished(Work(app)));
                // The worker ran and reported success, but nothing reached the status bar.
                Assert.Equal(WorkInfo.State.Succeeded, Work(app).Single().GetState());
                Assert.Empty(Notifications(app).GetActiveNotifications());

                // Turning the setting back on is enough for the next schedule to show again. The
                // only active notification is "Back on" because the first gift never reached the
                // status bar.
                app.Resolve<IAppSettings>().NotificationsEnabled.Value = true;
                processor.ScheduleNotifications(new[] { Gift("Back on", "Shown again", 50) });
                WaitUntil(() => Notifications(app).GetActiveNotifications().Length > 0);
                Assert.Equal("Back on", Notifications(app).GetActiveNotifications().Single().Notification.Extras.GetString(Notification.ExtraTitle));
            }
        }

        [Fact]
        public void Cancelling_drops_the_pending_notifications_and_rescheduling_replaces_them()
        {
            using (var app = StartFreshProcess())
            {
                var processor = app.Resolve<INotificationProcessor>();
                // Started before scheduling so the later sleep can be measured from the moment the
                // six gifts were due to start.
                var sinceScheduled = Stopwatch.StartNew();
                // Gifts 1..6 are due at 810, 820, … 860 ms; the processor enqueues four of them.
                processor.ScheduleNotifications(Enumerable.Range(1, 6).Select(i => Gift("Gift " + i, "text", 800 + i * 10)).ToArray());
                // Only the first four are scheduled.
                Assert.Equal(4, Work(app).Count);

                processor.CancelNotifications();
                Assert.All(Work(app), w => Assert.Equal(WorkInfo.State.Cancelled, w.GetState()));

                // "Later" (60 s) is scheduled and then replaced by "Soon" (50 ms). The single
                // Succeeded entry below shows the second schedule replaced the first rather than
                // adding to it.
                processor.ScheduleNotifications(new[] { Gift("Later", "text", 60000) });
                processor.ScheduleNotifications(new[] { Gift("Soon", "text", 50) });
                WaitUntil(() => AllFinished(Work(app)));
                // Past the time the cancelled ones were due.
                Thread.Sleep(Math.Max(0, 1200 - (int)sinceScheduled.ElapsedMilliseconds));

                Assert.Equal("Soon", Notifications(app).GetActiveNotifications().Single().Notification.Extras.GetString(Notification.ExtraTitle));
                Assert.Equal(WorkInfo.State.Succeeded, Work(app).Single().GetState());
            }
        }

        [Fact]
        public void The_badge_count_is_applied_incremented_and_removed_on_the_home_launcher()
        {
            using (var app = StartFreshProcess())
            {
                // The player's home app is ADW, which takes badge counts by broadcast.
                var pm = app.Activity.PackageManager;
                var adw = new ComponentName("org.adw.launcher", "org.adw.launcher.Launcher");
                // The DEFAULT category lets this activity resolve as the chosen home app once
                // SetDefaultHome names it.
                pm.InstallActivity(adw, Intent.ActionMain, Intent.CategoryHome, "android.intent.category.DEFAULT");
                pm.SetDefaultHome(adw);
                // The receiver makes the counter broadcast resolvable, which is what lets
                // BadgeService pick this launcher's broadcast route.
                pm.InstallReceiver(new ComponentName("org.adw.launcher", "org.adw.launcher.CounterReceiver"), "org.adw.launcher.counter.SEND");

                // The three calls run in order on the host thread. IncrementCount returns nothing,
                // so Do turns it into true to fit the array.
                var results = app.Host.Run(() => new[]
                {
                    BadgeService.ApplyCount(app.Activity, 3),
                    Do(() => BadgeService.IncrementCount(app.Activity)),
                    BadgeService.RemoveCount(app.Activity),
                });

                Assert.Equal(new[] { true, true, true }, results);
                var sent = app.Activity.SentBroadcasts.Where(i => i.Action == "org.adw.launcher.counter.SEND").ToList();
                // Increment works from the last count applied: 3 becomes 4, and RemoveCount sends
                // 0.
                Assert.Equal(new[] { 3, 4, 0 }, sent.Select(i => i.Extras.GetInt("COUNT")));
                Assert.All(sent, i => Assert.Equal(app.Activity.PackageName, i.GetStringExtra("PNAME")));
                Assert.All(sent, i => Assert.Equal(LauncherActivity, i.GetStringExtra("CNAME")));
            }
        }

        [Fact]
        public void A_launcher_with_a_badge_provider_gets_the_count_through_the_content_resolver()
        {
            using (var app = StartFreshProcess())
            {
                var pm = app.Activity.PackageManager;
                var huawei = new ComponentName("com.huawei.android.launcher", "com.huawei.android.launcher.Launcher");
                pm.InstallActivity(huawei, Intent.ActionMain, Intent.CategoryHome);
                pm.SetDefaultHome(huawei);
                var provider = new RecordingProvider();
                // The provider is registered under the launcher's settings authority, so
                // BadgeService's content-resolver calls land in the RecordingProvider.
                pm.InstallProvider("com.huawei.android.launcher.settings", new ComponentName("com.huawei.android.launcher", "com.huawei.android.launcher.LauncherProvider"), provider);

                Assert.True(app.Host.Run(() => BadgeService.ApplyCount(app.Activity, 5)));
                Assert.True(app.Host.Run(() => BadgeService.RemoveCount(app.Activity)));

                Assert.Equal(new[] { "change_badge", "change_badge" }, provider.Calls.Select(c => c.Item1));
                // Both calls use "change_badge"; RemoveCount is sent as a count of 0, not as a
                // different method.
                Assert.Equal(new[] { 5, 0 }, provider.Calls.Select(c => c.Item2.GetInt("badgenumber")));
                Assert.All(provider.Calls, c => Assert.Equal(app.Activity.PackageName, c.Item2.GetString("package")));
                Assert.All(provider.Calls, c => Assert.Equal(LauncherActivity, c.Item2.GetString("class")));
            }
        }

        [Fact]
        public void On_a_launcher_without_badges_nothing_is_sent_and_the_count_is_reported_as_not_set()
        {
            using (var app = StartFreshProcess())
            {
                // The stock launcher: no provider matches it, the generic badge broadcast has no receiver.
                Assert.False(app.Host.Run(() => BadgeService.ApplyCount(app.Activity, 2)));
                Assert.DoesNotContain(app.Activity.SentBroadcasts, i => i.Action == "android.intent.action.BADGE_COUNT_UPDATE");

                // Two home apps and no default chosen: the system's chooser answers HOME, so no launcher is targeted.
                var nova = new ComponentName("com.teslacoilsw.launcher", "com.teslacoilsw.launcher.NovaLauncher");
                app.Activity.PackageManager.InstallActivity(nova, Intent.ActionMain, Intent.CategoryHome);
                // With two home apps and no default, MatchDefaultOnly resolves to the system
                // chooser, whose activity name contains "Resolver".
                var home = app.Activity.PackageManager.ResolveActivity(new Intent(Intent.ActionMain).AddCategory(Intent.CategoryHome), Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
                Assert.Contains("Resolver", home.ActivityInfo.Name);
                // A chooser as home matches no launcher, so the factory falls back to
                // BadgeProviderStub.
                Assert.IsType<BadgeProviderStub>(app.Host.Run(() => new BadgeProvidersFactory(app.Activity).GetProvider()));
            }
        }

        /// <summary>
        /// On a ZUK phone with the ZUI launcher, the count goes to the launcher's badge provider
        /// ("setAppBadgeCount" on content://com.android.badge/badge).
        /// </summary>
        [Fact]
        public void On_a_ZUK_phone_the_count_reaches_the_ZUI_launcher_provider()
        {
            using (var app = StartFreshProcess())
            {
                var pm = app.Activity.PackageManager;
                var zui = new ComponentName("com.zui.launcher", "com.zui.launcher.Launcher");
                pm.InstallActivity(zui, Intent.ActionMain, Intent.CategoryHome);
                pm.SetDefaultHome(zui);
                var provider = new RecordingProvider();
                // The ZUI provider sits under the "com.android.badge" authority rather than a
                // launcher-named one.
                pm.InstallProvider("com.android.badge", new ComponentName("com.zui.launcher", "com.zui.launcher.BadgeProvider"), provider);

                Assert.True(app.Host.Run(() => BadgeService.ApplyCount(app.Activity, 7)));

                Assert.Equal("setAppBadgeCount", provider.Calls.Single().Item1);
                Assert.Equal(7, provider.Calls.Single().Item2.GetInt("app_badge_count"));
            }
        }

        /// <summary>
        /// Adapts a void call into a bool so it can sit among the other results.
        /// </summary>
        private static bool Do(Action action)
        {
            action();
            return true;
        }

        /// <summary>
        /// Records each Call's method name and extras in arrival order and answers with a null
        /// bundle. Insert returns the given uri without storing anything.
        /// </summary>
        private sealed class RecordingProvider : ContentProvider
        {
            public List<Tuple<string, Bundle>> Calls { get; } = new List<Tuple<string, Bundle>>();

            public override Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values) => uri;

            public override Bundle Call(string method, string arg, Bundle extras)
            {
                // The lock guards the list against calls arriving on more than one thread while
                // the test reads it.
                lock (Calls)
                    Calls.Add(Tuple.Create(method, extras));
                return null;
            }
        }
    }

    internal static class TapIntentExtensions
    {
        /// <summary>
        /// Yields null when the intent carries no extras; otherwise the message is rebuilt from the
        /// extras bundle.
        /// </summary>
        public static LocalNotificationMessage ToNotificationMessageOrNull(this Intent intent) => intent.Extras?.ToNotificationMessage();
    }
}
