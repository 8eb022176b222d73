/*
 * Converts LocalNotificationMessage to and from Android bundles using fixed keys. The keys are
 * Title, Message, messagetype and Time. Both directions must use the same keys for a message to
 * survive the trip.
 */
using Android.OS;
using BRITEVEX.Shared.Notifications;
using System;

namespace BRITEVEX.XA.Common.Notifications
{
    public static class LocalNotificationMessageExtensions
    {
        public static PersistableBundle ToPersistableBundle(this LocalNotificationMessage message)
        {
            return message.ToBundleObject<PersistableBundle>();
        }

        public static Bundle ToBundle(this LocalNotificationMessage message)
        {
            return message.ToBundleObject<Bundle>();
        }

        /// <summary>
        /// BaseBundle with a parameterless constructor lets one method fill both Bundle and
        /// PersistableBundle. A null message returns default(T), which is null.
        /// </summary>
        public static T ToBundleObject<T>(this LocalNotificationMessage message) where T : BaseBundle, new()
        {
            if (message == null)
            {
                return default(T);
            }

            T bundle = new T();

            bundle.PutString("Title", message.Title);
            bundle.PutString("Message", message.Message);
            bundle.PutInt("messagetype", message.MessageType);
            bundle.PutLong("Time", message.Timestamp);

            return bundle;
        }

        /// <summary>
        /// Missing values fall back instead of failing. For example, a bundle holding only Title
        /// "Hi" yields message "", type -1 and time 0, and a null bundle yields null.
        /// </summary>
        public static LocalNotificationMessage ToNotificationMessage(this BaseBundle bundle)
        {
            if (bundle == null)
            {
                return null;
            }

            var title = bundle.GetString("Title") ?? String.Empty;
            var message = bundle.GetString("Message") ?? String.Empty;
            var messageType = bundle.ContainsKey("messagetype") ? bundle.GetInt("messagetype") : -1;
            var time = bundle.ContainsKey("Time") ? bundle.GetLong("Time") : 0;

            return new LocalNotificationMessage(title, message, messageType, time);
        }
    }
}
