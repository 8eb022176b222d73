/*
 * Fetches and holds the per-game background images for bonus games launched in MFE mode, and
 * reports when they are ready. Init must run first to supply the assets service and config.
 * ActivateAndLoad then turns each short id into a full id prefixed with the game type, asks the
 * assets service for URLs, and creates one web image per returned URL. The onLoaded callback is
 * invoked immediately when nothing is to be loaded, and otherwise after every image has reported
 * its load result. IsAvailable, GetBackground and AddCleanActions work on the loaded set until
 * Dispose empties it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using DynamicConfig;
using Monosyne;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.BonusGame.Backgrounds
{
    public class MfeBackgroundHandler : IDisposable
    {
        private readonly Monosyne.Game _game;
        private readonly IWebImageLoader _webImageLoader;
        private readonly Dictionary<string, WebImageNode> _backgrounds;

        private IDynamicAssetsService _dynamicAssetsService;
        private IDynamicConfig _dynamicConfig;
        /// <summary>
        /// Counts load results, successful or not, so completion is detected when the count reaches
        /// the number of images.
        /// </summary>
        private int _loadedBackgrounds;
        /// <summary>
        /// Cleared by any failed image, so one failure makes every background report unavailable.
        /// </summary>
        private bool _isActive;
        private Func<Task> _onLoaded;
        private BonusGameData _bonusGameData;

        public MfeBackgroundHandler(Monosyne.Game game, IWebImageLoader webImageLoader)
        {
            _game = game;
            _webImageLoader = webImageLoader;
            _backgrounds = new Dictionary<string, WebImageNode>();
        }

        public void Init(IDynamicAssetsService dynamicAssetsService, IDynamicConfig dynamicConfig)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _dynamicConfig = dynamicConfig;
        }

        public async Task ActivateAndLoad(BonusGameData bonusGameData, MfeBackgroundDto backgroundDescription, Func<Task> onLoaded)
        {
            _bonusGameData = bonusGameData;
            _onLoaded = onLoaded;

            // Backgrounds are used only when the game was launched in MFE mode and its
            // configuration marks them implemented; any other case invokes the callback at once
            // with the handler inactive.
            if (bonusGameData.LaunchMode == BonusLaunchModes.Mfe && backgroundDescription.Implemented)
            {
                _isActive = true;

                var bgIds = backgroundDescription.Ids;
                var backgroundName = _dynamicConfig.Get<string>("mfe_backgrounds:mfe_background_asset_id");
                var fullIds = new List<string>();

                foreach (var id in bgIds)
                {
                    fullIds.Add(GetFullId(id));
                }

                // The keys of the returned map become the dictionary keys, so lookups by full id
                // succeed only when the service keys its URLs by those ids.
                var backgroundUrl = await _dynamicAssetsService.GetMediaUrlAssetsWithCache(backgroundName, fullIds.ToArray());
                foreach (var id in backgroundUrl.Keys)
                {
                    var image = new WebImageNode(_game, _webImageLoader, true);
                    // Subscribed before the URL is assigned, so the handler is in place before the
                    // image has anything to load.
                    image.Loaded += OnImageLoaded;
                    image.Url = backgroundUrl[id];
                    _backgrounds.Add(id, image);
                }

                // With no URLs no Loaded event will arrive, so the callback has to be invoked here
                // or it would never run.
                if (_backgrounds.Count == 0)
                {
                    _isActive = false;
                    await _onLoaded.Invoke();
                }
            }
            else
            {
                _isActive = false;

                await _onLoaded.Invoke();
            }
        }

        public bool IsAvailable(string backgroundId)
        {
            // Needs both an active handler and an entry under the full id; for example, with game
            // type Macau, "main_bg" is looked up as "Macau_main_bg".
            return _isActive && _backgrounds.ContainsKey(GetFullId(backgroundId));
        }

        public WebImageNode GetBackground(string id)
        {
            // Uses the dictionary indexer, so an id with no entry throws KeyNotFoundException
            // rather than returning null.
            return _backgrounds[GetFullId(id)];
        }

        /// <summary>
        /// Only queues removal of every background node from the builder's hierarchy; disposing the
        /// images is left to Dispose.
        /// </summary>
        public void AddCleanActions(IAnimationBuilder builder)
        {
            foreach (var background in _backgrounds.Values)
            {
                builder.Hierarchy.RemoveNode(background);
            }
        }

        /// <summary>
        /// Disposes every image and resets the dictionary and counter, so a later ActivateAndLoad
        /// does not hit duplicate keys in Dictionary.Add.
        /// </summary>
        public void Dispose()
        {
            _isActive = false;
            _loadedBackgrounds = 0;

            if (_backgrounds != null)
            {
                foreach (var background in _backgrounds.Values)
                {
                    background?.Dispose();
                }

                _backgrounds.Clear();
            }
        }

        private void OnImageLoaded(bool loaded)
        {
            // A failed image still counts toward completion so the callback runs; the failure only
            // marks the handler inactive.
            if (!loaded)
            {
                _isActive = false;
            }
            
            _loadedBackgrounds++;
            // Example: with three images, the third result of either outcome unsubscribes all of
            // them and invokes the callback.
            if (_loadedBackgrounds == _backgrounds.Count)
            {
                foreach (var background in _backgrounds.Values)
                {
                    background.Loaded -= OnImageLoaded;
                }

                _onLoaded.Invoke();
            }
        }

        private string GetFullId(string id)
        {
            // Reads the game type from the data stored by ActivateAndLoad, so IsAvailable or
            // GetBackground called before it would fail.
            return _bonusGameData.Type + "_" + id;
        }
    }
}
