/*
 * Turns Android intents into a flat string dictionary of launch parameters and passes it to the
 * base mapper's data-received event. It handles the activity's current intent at construction and
 * each later intent the activity reports, until disposed. Query parameters from the intent's data
 * URI come first; extras fill in the remaining keys, either through the injected fillers or as
 * plain strings.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Core.Http;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Common;
using BRITEVEX.Shared.Deeplinking;
using BRITEVEX.XA.Common.Utils;

//noinspection BadPackageFileName
namespace BRITEVEX.XA.Common
{
    public class AndroidParamsMapper : ParamsMapperBase
    {
        private readonly IEnumerable<IParamsFiller> _paramsFillers;
        private readonly Core.App.IActivity _activity;

        public AndroidParamsMapper(Activity activity, RootEventAggregator rootEventAggregator,
            IEnumerable<IParamsFiller> paramsFillers, DeepLinkHistoryStorage storage) : base(rootEventAggregator, storage)
        {
            _paramsFillers = paramsFillers;
            // The activity must implement Core.App.IActivity, or this cast throws.
            _activity = (Core.App.IActivity) activity;
            _activity.HandleIntentRequested += HandleIntent;
            // The launch intent is handled during construction, so subscribers of the base event
            // see it immediately.
            HandleIntent(activity.Intent);
        }

        public void HandleIntent(Intent intent)
        {
            if (intent == null)
                return;

            Dictionary<string, string> parameters = UriUtil.ParseQueryString(intent.DataString);
            if (intent.Extras != null)
            {
                ICollection<string> keys = intent.Extras.KeySet();
                foreach (string key in keys)
                {
                    Java.Lang.Object value = intent.Extras.Get(key);
                    if (value != null)
                    {
                        // A query parameter wins over an extra with the same key: for data "?a=1"
                        // and extras a=2, b=5, the result is a=1 and b="5" unless a filler claims
                        // b.
                        if (!parameters.ContainsKey(key))
                        {
                            var isSpecial = false;
                            foreach (var paramsFiller in _paramsFillers)
                            {
                                // Fillers are asked in order and the first that returns true
                                // claims the key; it is then responsible for any entries it writes
                                // into parameters.
                                if (paramsFiller.Fill(key, value, parameters))
                                {
                                    isSpecial = true;
                                    break;
                                }
                            }

                            if (!isSpecial)
                                parameters.Add(key, value.ToString());
                        }
                    }
                }
            }

            TryRaiseDataReceivedEvent(parameters, intent.DataString);
        }

        public override void Dispose()
        {
            // Detaching stops the activity from calling back into a disposed mapper.
            _activity.HandleIntentRequested -= HandleIntent;
        }
    }
}
