/*
 * Extension helpers that read typed data out of spin and start-game responses: start-game configs,
 * progressive and feature states, name–value items, feature triggers, win lines and bonus prizes.
 * Most of them return null, default(T) or 0 for a null response or an absent item instead of
 * throwing. Value reads share TryGetValue, which matches names case-insensitively and takes the
 * first match. The generic readers apply a caller's conversion function first; without one, the
 * stored object must already be of type T.
 */
using System;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Json;
using Newtonsoft.Json.Linq;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Model
{
    public static class ModelExtensions
    {
        /// <summary>
        /// Use for compatible with NRE.SpinResponse observers
        /// </summary>
        public static BRITEVEX.GameNRE.Model.NreSpinResponse AsNre(this SpinResponseEx @this)
        {
            // For a start-game response the spin data sits in lastSpinResult, so a new
            // NreSpinResponse is built from it together with the user status. Every other response
            // is expected to hold an NreSpinResponse as its raw response.
            if (@this is StartGameResponseEx)
            {
                var corresponding = (NreStartGameResponse)@this.RawResponse;

                return new NreSpinResponse
                {
                    spinResult = corresponding.lastSpinResult,
                    userStatus = corresponding.userStatus
                };
            }
            else
            {
                return (NreSpinResponse)@this.RawResponse;
            }
        }
        /// <summary>
        /// Use for compatible with NRE.StartGameResponse observers
        /// </summary>
        public static BRITEVEX.GameNRE.Model.NreStartGameResponse AsNre(this StartGameResponseEx @this)
        {
            return (NreStartGameResponse)@this.RawResponse;
        }

        public static StartGameConfig[] GetStartGameConfigs(this StartGameResponseEx response, Func<StartGameConfig, bool> conversionFunc = null)
        {
			// Returns null, not an empty array, when the response or the predicate is null.
			// Array.FindAll returns an empty array when no config matches.
			if (response != null && conversionFunc != null)
			{
				return Array.FindAll(response.Configs, config => conversionFunc(config));
			}

			return null;
		}

        public static StartGameConfig[] GetStartGameConfigsByName(this StartGameResponseEx response, string name)
        {
            // The feature type comparison ignores case, so "bonus" and "BONUS" select the same
            // configs.
            return GetStartGameConfigs(response, config => config.FeatureType.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public static StartGameConfig GetStartGameConfig(this StartGameResponseEx response, Func<StartGameConfig, bool> conversionFunc = null)
        {
			if (response != null && conversionFunc != null)
			{
				// Array.Find yields null when no config matches, and so does a null response or
				// predicate.
				return Array.Find(response.Configs, config => conversionFunc(config));
			}

			return null;
		}

		public static StartGameConfig GetStartGameConfigById(this StartGameResponseEx response, int id)
        {
            return GetStartGameConfig(response, config => config.Id == id);
        }

        public static T GetValueByKey<T>(this StartGameConfig startGameConfig, string valueName)
        {
			// Returns default(T) when there are no values or the key is absent. Otherwise the
			// stored value is read as a JSON array, each element is converted to T, and only
			// element 0 is returned; for example, [5,10] read as int gives 5.
			return startGameConfig.Values.IsNullOrEmpty() || !startGameConfig.Values.ContainsKey(valueName) 
				? default(T) 
				: JsonDeserializer.Deserialize<JArray>(startGameConfig.Values[valueName]).Select(i =>i.Value<T>()).ToArray()[0];
		}

        /// <summary>Get progressive state from SpinResponse by id (if id == 0 - state of common prize pool)</summary>
        public static BRITEVEX.GameNRE.Model.NreProgressiveState GetProgressiveState(this SpinResponseEx response, int id)
        {
            // Returns the first state whose id matches, or null when the response is null.
            return response == null ? null : response.ProgressiveStates.SafeGetFirstOrDefault(state => state.id == id);
        }

        /// <summary>Progressive state without an id, as Game348 asks it: the common prize pool's (id 0).</summary>
        public static BRITEVEX.GameNRE.Model.NreProgressiveState GetProgressiveState(this SpinResponseEx response)
        {
            return GetProgressiveState(response, 0);
        }

        /// <summary>Get feature state from SpinResponse by type and id</summary>
        /// <param name="response"></param>
        /// <param name="featureType">FeaturesType</param>
        /// <param name="id">feature id</param>
        public static BRITEVEX.GameNRE.Model.NreFeatureState GetFeatureState(this SpinResponseEx response, string featureType, int id)
        {
            // Type and id must both match, and the type match is case-sensitive here, unlike
            // GetFeatureStates.
            return response == null ? null : response.FeatureStates.SafeGetFirstOrDefault(state => state.FeatureId == id && state.FeatureType == featureType);
        }
        public static BRITEVEX.GameNRE.Model.NreFeatureState GetFeatureState(this SpinResponseEx response, int id)
        {
            return response == null ? null : response.FeatureStates.SafeGetFirstOrDefault(state => state.FeatureId == id);
        }
        /// <summary>Get feature state from SpinResponse by name</summary>
        /// <param name="response"></param>
        /// <param name="name">Name</param>
        public static BRITEVEX.GameNRE.Model.NreFeatureState GetFeatureState(this SpinResponseEx response, string name)
        {
            return response == null ? null : response.FeatureStates.SafeGetFirstOrDefault(state => state.FeatureType == name);
        }

        /// <summary>Get feature state from SpinResponse by name</summary>
        /// <param name="response"></param>
        /// <param name="name">Name</param>
        public static BRITEVEX.GameNRE.Model.NreFeatureState[] GetFeatureStates(this SpinResponseEx response, string name)
        {
            // Unlike the single-state lookups, this one ignores case and returns every match. It
            // gives an empty array when nothing matches and null only for a null response.
            return response == null ? null : response.FeatureStates.Where(c => c.FeatureType.Equals(name, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        public static bool TryGetValue(this NreNameValueItem[] items, string name, out object value)
        {
            // value stays null whenever the method returns false, either because items is null or
            // because no name matches.
            value = null;
            if (items != null)
            {
                foreach (var item in items)
                {
                    // The comparison ignores case and the first matching item wins.
                    if (item.name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        value = item.value;
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool TrySetValue(this NreNameValueItem[] items, string name, object value)
        {
            if (items != null)
            {
                foreach (var item in items)
                {
                    if (item.name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        // Assigning a member of a foreach variable compiles only for a class, so
                        // the change lands on the item held in the array.
                        item.value = value;
                        return true;
                    }
                }
            }

            return false;
        }

        public static T GetFeatureTriggerValue<T>(this NreFeaturesTrigger trigger, string name, Func<object, T> conversionFunc = null)
        {
            if (trigger != null)
            {
                object value;

                // The trigger's values are cast to NreNameValueItem[] to reuse the
                // case-insensitive name lookup.
                if (TryGetValue((NreNameValueItem[])trigger.Values, name, out value))
                {
                    // The converter takes precedence over the type test and is called even when
                    // the stored value is null.
                    if (conversionFunc != null)
                    {
                        return conversionFunc(value);
                    }

                    // Without a converter, only an exact type match is returned. A boxed long 5
                    // read as int fails the is test and yields 0.
                    if (value is T)
                    {
                        return (T)value;
                    }
                }
            }

            return default(T);
        }

		public static T GetFeatureStateValue<T>(this NreFeatureState state, string name, Func<object, T> conversionFunc = null)
        {
            if (state != null)
            {
                object value;

                // Same lookup order as GetFeatureTriggerValue: the converter if one is given,
                // otherwise an exact type match, otherwise default(T).
                if (TryGetValue(state.Values, name, out value))
                {
                    if (conversionFunc != null)
                    {
                        return conversionFunc(value);
                    }

                    if (value is T)
                    {
                        return (T)value;
                    }
                }
            }

            return default(T);
        }

        /// <summary>Get FeatureTrigger from SpinResponse by type</summary>
        /// <param name="response"></param>
        /// <param name="winType"></param>
        public static NreFeaturesTrigger[] GetFeatureTriggers(this SpinResponseEx response, FeaturesType winType)
        {
            // Returns every trigger whose WinType equals winType, as an array that may be empty.
            return response == null ? null : response.FeaturesTrigger.Where(c => c.WinType == winType).ToArray();
        }

        public static bool TryGetFirstFeatureTriggerValue<T>(this SpinResponseEx response, Func<NreFeaturesTrigger, bool> predicate, out T value)
        {
            value = default(T);

            if (response != null)
            {
                // Only the first trigger that satisfies the predicate is looked at; later matches
                // are ignored even when the first one holds no T.
                NreFeaturesTrigger trigger = response.FeaturesTrigger.SafeGetFirstOrDefault(predicate);

                object foundValue;

                // Succeeds only when the first value already is a T. No conversion is attempted.
                if (trigger != null && trigger.Values.TryGetFirstElement(out foundValue) && foundValue is T)
                {
                    value = (T)foundValue;
                    return true;
                }
            }
			
            return false;
        }

        public static T TryGetFirstFeatureTriggerValue<T>(
            this NreFeaturesTrigger featureTrigger,
            Func<object, T> conversionFunc = null)
        {
            if (featureTrigger != null)
            {
                // Reads element 0 of the values directly. The same converter-then-type-test order
                // follows, with default(T) for a null trigger.
                var value = featureTrigger.Values[0];

                if (conversionFunc != null)
                {
                    return conversionFunc(value);
                }

                if (value is T)
                {
                    return (T)value;
                }
            }

            return default(T);
        }

        public static int FiveInRowIconId(this SpinResponseEx response, System.Collections.Generic.List<int> wildIcons)
        {
            if (response.WinLines.Count > 0)
            {
                // Considers only five-icon lines that won something, with the highest win amount
                // first.
                foreach (var line in response.WinLines.Where(p => p.IconsIndexes.Count == 5 && p.WinAmount > 0).OrderByDescending(p => p.WinAmount))
                {
                    // Each linear index p maps to reel p % 5 and row p / 5; for example, index 7
                    // is reel 2, row 1. Except removes the wild icons and also drops duplicates,
                    // keeping first-seen order, so the first non-wild icon on the line is
                    // returned.
                    var possibleResult = line.IconsIndexes.Select(p => response.ViewReels[p % 5][p / 5]).Except(wildIcons).ToList();
                    if (possibleResult.Count > 0)
                    {
                        return possibleResult[0];
                    }
                }
            }
            // -1 means no winning five-icon line has a non-wild icon.
            return -1;
        }

        public static double GetBonusPrizeValueByType(this CommonResponse response, Func<BonusPrize, bool> predicate)
        {
            if (response != null)
            {
                var bonusPrize = response.bonusPrizes.SafeGetFirstOrDefault(predicate);

               // Returns 0 both when no prize matches and when the response is null.
               return bonusPrize != null ? bonusPrize.value : 0;
            }

            return 0;
        }
    }
}
