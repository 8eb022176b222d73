/*
 * Translates a coin-grab respin step in the MAAS response into NRE spin data. The attempt count
 * and the completion flag become a RESPIN feature state appended to the spin result, and a
 * finished RESPIN trigger is appended once the respin completes. The chip positions then replace
 * the restored icon indexes. The restore subclass reuses the feature-state and chip helpers on a
 * start-game response, and adds state only while the respin is still running.
 */
using System;
using JsonParser.Contract;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SilverLionCG
{
    public class MaasCoinGrabConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            // The cast requires a spin response, and the appends below need featureStates and
            // features to already be arrays rather than null.
            var nreSpinResult = ((NreSpinResponse)nreGameResponse).spinResult;

            var respinAttempts = maasResponse.SelectToken("attempts").ToObject<int>();
            var isCompleted = maasResponse.SelectToken("completed").ToObject<bool>();

            // For example, attempts 2 with completed false gives 2, while completed true gives 0
            // whatever attempts holds.
            var currentRespinLeft = isCompleted ? 0 : respinAttempts;

            var nreFeatureStates = GetFeatureStateRespin(currentRespinLeft);

            nreSpinResult.featureStates = nreSpinResult.featureStates.Concat(nreFeatureStates).ToArray();

            if (isCompleted)
            {
                var nreFeaturesTriggers = GetFeatureTriggerFinishedRespin();

                nreSpinResult.features = nreSpinResult.features.Concat(nreFeaturesTriggers).ToArray();
            }

            // The chip positions are assigned, not appended, so any earlier restoredIconsIndexes
            // are replaced.
            nreSpinResult.restoredIconsIndexes = GetCashIconPositions(maasResponse);
        }

        protected object[] GetCashIconPositions(IJsonToken maasResponse)
        {
            IJsonToken chipsToken = maasResponse.SelectToken("chips");

            var chipPositions = new List<object>();

            foreach (var chip in chipsToken)
            {
                // Only the last dot-separated segment of each chip token's path, its key under
                // chips, is passed to the decoder.
                var lastFragmentIndex = chip.Path.Split('.').Last();

                chipPositions.Add(MaasResponseDecoder.DecodeIconIndex(lastFragmentIndex));
            }

            return chipPositions.ToArray();
        }

        protected NreFeatureState[] GetFeatureStateRespin(int respinLeft)
        {
            const int totalRespinAttempts = 3;

            // TOTAL is 0 when no respins are left and the fixed 3 otherwise, so respinLeft 2 gives
            // CURRENT 2 and TOTAL 3, while respinLeft 0 gives CURRENT 0 and TOTAL 0.
            var currentRespin = respinLeft == 0 ? 0 : totalRespinAttempts;

            var nreRespinState = new NreFeatureState
            {
                FeatureId = 0,
                FeatureType = "RESPIN",
                Values = new[]
                {
                    new NreNameValueItem() { name = "CURRENT", value = (object)respinLeft },
                    new NreNameValueItem() { name = "TOTAL", value = (object)currentRespin },
                    new NreNameValueItem() { name = "COINS", value = (object)0.0 },
                },
            };

            return new[] { nreRespinState };
        }

        private NreFeaturesTrigger[] GetFeatureTriggerFinishedRespin()
        {
            var respinStepsCoins = new NreNameValueItem() { name = "COINS", value = (object)0.0 };
            var respinStepsTotal = new NreNameValueItem() { name = "TOTAL", value = (object)0 };
            var respinStepsCurrent = new NreNameValueItem() { name = "CURRENT", value = (object)0.0 };

            var nreFeaturesTrigger = CreateNreFeaturesTrigger(
                0,
                "RESPIN",
                FeaturesType.RespinSteps,
                new object[] { respinStepsCoins, respinStepsTotal, respinStepsCurrent },
                0,
                "RESPIN");

            return new[] { nreFeaturesTrigger };
        }
    }

    public class MaasCoinGrabRestoreConverter : MaasCoinGrabConverter
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            // Restore data goes into lastSpinResult of a start-game response, so this cast differs
            // from the one in the base class.
            var nreSpinResult = ((NreStartGameResponse)nreGameResponse).lastSpinResult;

            var isCompleted = maasResponse.SelectToken("completed").ToObject<bool>();

            if (isCompleted)
            {
                // A finished respin adds no feature state and leaves restoredIconsIndexes
                // untouched.
                return;
            }

            var respinAttempts = maasResponse.SelectToken("attempts").ToObject<int>();

            // Attempts are passed unchanged, since this point is reached only when the respin is
            // not completed.
            var nreFeatureStates = GetFeatureStateRespin(respinAttempts);

            nreSpinResult.featureStates = nreSpinResult.featureStates.Concat(nreFeatureStates).ToArray();

            nreSpinResult.restoredIconsIndexes = GetCashIconPositions(maasResponse);
        }
    }
}
