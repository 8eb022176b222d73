/*
 * Sends text through SMS, e-mail or WhatsApp by starting Android intents from the given activity,
 * and reports which channels look usable. Each send runs on a TaskFactory bound to the scheduler
 * passed in, so the intent is started on that scheduler. A missing handler app is ignored, so the
 * returned task completes normally.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Telephony;
using SF.Common.Env;
using Core.Threading;
using Core.Utils;

namespace BRITEVEX.XA.Common
{    public class AndroidTextCommunicator : ITextCommunicator
    {
        private const string WhatsAppPackageName = "com.whatsapp";
        private readonly Activity _activity;
        private readonly TaskFactory _taskFactory;

        public AndroidTextCommunicator(Activity activity, TaskScheduler scheduler)
        {
            _activity = activity;
            _taskFactory = new TaskFactory(scheduler);
        }

        public bool CanSendSms
        {
            get
            {
                var manager = (TelephonyManager) _activity.GetSystemService(Context.TelephonyService);
                string carrier = null;
                // SMS counts as possible only when a non-blank network operator name can be read;
                // a missing manager or a denied read gives false.
                if (manager != null)
                    try
                    {
                        carrier = manager.NetworkOperatorName;
                    }
                    catch (Java.Lang.SecurityException ex)
                    {
                        Log.Warn("Could not get network operator name, access denied", ex);
                    }
                
                return !string.IsNullOrWhiteSpace(carrier);
            }
        }

        public bool CanSendEmail => true;
        
        /// <summary>
        /// Installed means the package manager knows the package, not that it can handle the
        /// intent.
        /// </summary>
        public bool CanSendWhatsApp => IsAppInstalled(WhatsAppPackageName);
        public bool IsWhatsAppSupported => true;

        public Task SendSms(string text)
        {
            return _taskFactory.StartNew(() =>
            {
                var smsIntent = new Intent(Intent.ActionView);
                smsIntent.SetType("vnd.android-dir/mms-sms");
                smsIntent.SetData(global::Android.Net.Uri.Parse("sms:"));
                // The text goes in both the "sms_body" extra and the standard text extra, so
                // messaging apps reading either one get it.
                smsIntent.PutExtra("sms_body", text);
                smsIntent.PutExtra(Intent.ExtraText, text);

                StartActivity(smsIntent);
            });
        }

        public Task SendEmail(string title, string body)
        {
            return _taskFactory.StartNew(() =>
            {
                var intent = new Intent(Intent.ActionSend);
                intent.PutExtra(Intent.ExtraSubject, title);
                intent.PutExtra(Intent.ExtraText, body);
                // The message/rfc822 type limits the chooser to apps that handle e-mail.
                intent.SetType("message/rfc822");
                
                StartActivity(intent);
            });
        }

        public Task SendWhatsApp(string message)
        {
            return _taskFactory.StartNew(() =>
            {
                var intent = new Intent(Intent.ActionSend);
                intent.PutExtra(Intent.ExtraText, message);
                intent.SetType("text/plain");
                // Binding the intent to the WhatsApp package stops other apps from receiving it;
                // if it is not installed, the start fails and is ignored.
                intent.SetPackage(WhatsAppPackageName);
                StartActivity(intent);
            });
        }

        private void StartActivity(Intent intent)
        {
            try
            {
                _activity.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
            }
        }

        private bool IsAppInstalled(string name)
        {
            try
            {
                _activity.PackageManager.GetPackageInfo(name, PackageInfoFlags.Activities);
                return true;
            }
            catch (PackageManager.NameNotFoundException)
            {
                return false;
            }
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("AndroidTextCommunicator");
    }
}
