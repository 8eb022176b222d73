/*
 * Loads the feature's store data from dynamic assets and keeps it for later reads.
 * RequestStoreData fetches the store configuration and then the multiplier configuration, one
 * after the other. It copies three pieces into private fields exposed by read-only properties: the
 * free spin modes, the ids of modes with multipliers, and a multiplier lookup built from the
 * second asset. It returns false as soon as a piece is null, logging an error for each piece
 * except the store configuration itself. Fields filled before a failing step keep their new
 * values, and each property stays null until its step has succeeded once.
 */
using BRITEVEX.DynamicAssets.API;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Dev;
using BRITEVEX.ChooseYourOwnFeature.Configurations;

namespace BRITEVEX.ChooseYourOwnFeature
{
    public class ChooseYourOwnFeatureStoreDataProvider
    {
        private readonly IDynamicAssetsService _assetsService;
        private ChooseYourOwnFeatureFreeSpinsItemDto[] _availableFsModes;
        private int[] _modesWithMultipliers;
        private Dictionary<long, string> _optionsMultiplier;
        
        public ChooseYourOwnFeatureFreeSpinsItemDto[] AvailableFsModes => _availableFsModes;

        public int[] ModesWithMultipliers => _modesWithMultipliers;

        public Dictionary<long, string> OptionsMultiplier => _optionsMultiplier;

        public ChooseYourOwnFeatureStoreDataProvider(IDynamicAssetsService assetsService)
        {
            _assetsService = assetsService;
        }

        /// <summary>
        /// Asks the assets service for one asset, passing its id as a one-element array along with
        /// the asset name.
        /// </summary>
        private async Task<T> GetConfiguration<T>(string assetId, string assetName) where T : class
        {
            return await _assetsService.GetAsset<T>(new[] {assetId}, assetName);
        }

        /// <summary>
        /// On null input it returns false and leaves dataToFill as it was; otherwise it stores
        /// config there and returns true.
        /// </summary>
        private bool ValidateAndFillData<T>(T config, ref T dataToFill)
        {
            if (config == null)
            {
                return false;
            }

            dataToFill = config;
            return true;
        }

        public async Task<bool> RequestStoreData()
        {
            var config = await GetConfiguration<ChooseYourOwnFeatureStoreDataConfiguration>(ChooseYourOwnFeatureConstants.FBLCStoreConfigurationAssetId,
                ChooseYourOwnFeatureConstants.FBLCStoreConfigurationAssetName);
            // The multiplier asset is fetched even when the store configuration comes back null.
            var multipliersConfig = await GetConfiguration<ChooseYourOwnFeatureMultiplierConfiguration>(ChooseYourOwnFeatureConstants.FBLCStoreMultipliersAssetId,
                ChooseYourOwnFeatureConstants.FBLCStoreMultipliersAssetName);

            if (config == null)
            {
                return false;
            }

            if (!ValidateAndFillData(config.FreeSpinModes, ref _availableFsModes))
            {
                Log.Error("Failed to get FSModesIds store data");
                return false;
            }

            if (!ValidateAndFillData(config.ModesWithMultipliers, ref _modesWithMultipliers))
            {
                Log.Error("Failed to get ModesWithMultipliers store data");
                return false;
            }

            if (!ValidateAndFillData(CreateMultiplierOptionsDictionary(multipliersConfig), ref _optionsMultiplier))
            {
                Log.Error("Failed to get multiplierOptions store data");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null when the asset is missing, so the caller's check fails; otherwise maps
        /// every multiplier value to the name of the group that lists it.
        /// </summary>
        private Dictionary<long, string> CreateMultiplierOptionsDictionary(ChooseYourOwnFeatureMultiplierConfiguration options)
        {
            if (options == null)
            {
                return null;
            }

            Dictionary<long, string> multiplierOptions = new Dictionary<long, string>();
            // Groups are added in this order, so a value listed in several groups keeps the last
            // group's name; for example, a 4 in both X2X3X4 and X4X6X8 maps to X4X6X8.
            AddOptionsInDictionary(options.X2X3X4, "X2X3X4", ref multiplierOptions);
            AddOptionsInDictionary(options.X2X4X6, "X2X4X6", ref multiplierOptions);
            AddOptionsInDictionary(options.X4X6X8, "X4X6X8", ref multiplierOptions);
            return multiplierOptions;
        }

        private void AddOptionsInDictionary(int[] option, string optionName, ref Dictionary<long, string> dict)
        {
            for(int i = 0; i < option.Length; i++)
            {
                if (dict.ContainsKey(option[i]))
                {
                    dict[option[i]] = optionName;
                }
                else
                {
                    dict.Add(option[i], optionName);
                }
            }
        }
    }
}
