/*
 * Logs app events through one AppEventsLogger built from the activity given at construction, and
 * creates it only when first needed. Both LogEvent overloads validate the name with a validator
 * shared by all instances before anything is logged. They then pass the parameters as a Bundle, or
 * call the overload without one when the dictionary is null. UpdateLogger keeps the token only to
 * compare it with the next one; it does not pass it to the logger.
 */
using Android.App;
using Com.Facebook.Appevents;
using Facebook.Common;
using Facebook.XA.Extensions;
using System.Collections.Generic;

namespace Facebook.XA
{
    public class AndroidAppEvents : IAppEvents
    {
        private static readonly AppEventValidator Validator = new AppEventValidator();
        private AppEventsLogger _logger;

        private readonly Activity _activity;
        private string _accessToken;

        public AndroidAppEvents(Activity activity)
        {
            _activity = activity;
        }

        public void LogEvent(string name, IReadOnlyDictionary<string, string> parameters = null)
        {
            Validator.ValidateNameAndThrow(name);
            if (parameters != null)
            {
                Logger.LogEvent(name, parameters.ToBundle());
            }
            else
            {
                Logger.LogEvent(name);
            }
        }

        public void LogEvent(string name, double valueToSum, IReadOnlyDictionary<string, string> parameters = null)
        {
            Validator.ValidateNameAndThrow(name);
            if (parameters != null)
            {
                Logger.LogEvent(name, valueToSum, parameters.ToBundle());
            }
            else
            {
                Logger.LogEvent(name, valueToSum);
            }
        }

        /// <summary>
        /// Strings compare by value here, so calling UpdateLogger("a") twice builds one logger, not
        /// two. A first call with null while no token is stored builds nothing.
        /// </summary>
        public void UpdateLogger(string accessToken)
        {
            if(_accessToken!=accessToken)
            {
                _accessToken = accessToken;
                _logger = CreateNewLogger();
            }
        }

        /// <summary>
        /// Built on first use unless UpdateLogger has already built one. After that, every LogEvent
        /// call reuses this instance until a different token arrives.
        /// </summary>
        private AppEventsLogger Logger
        {
            get
            {
                if(_logger==null) _logger = CreateNewLogger();
                return _logger;
            }
        }

        private AppEventsLogger CreateNewLogger()
        {
            return AppEventsLogger.NewLogger(_activity);
        }
    }
}
