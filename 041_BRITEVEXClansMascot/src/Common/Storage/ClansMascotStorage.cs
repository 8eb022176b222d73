/*
 * Keeps per-clan mascot info models keyed by clan id, plus a separate key-to-text asset map, in
 * memory behind a read interface and a mutable interface. A lookup that misses logs a warning and
 * returns ClansMascotInfoModel.Empty or an empty string instead of throwing. Storing an info model
 * replaces that clan's entry and then raises ModelUpdated with the clan id. AddBoughtExtendItem
 * builds a new model with the bought item swapped in and stores it through UpdateClansMascotInfo,
 * so listeners are notified the same way.
 */
using ContentSystem.Common;
using BRITEVEX.ClansMascot.Common.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Storage
{
    class ClansMascotStorage : IClansMascotStorage, IClansMascotStorageMutable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansMascotStorage");

        private readonly Dictionary<string, string> _textAssets = new Dictionary<string, string>();

        /// <summary>
        /// Keyed by ClanId; a later store for the same clan replaces the earlier model.
        /// </summary>
        private readonly Dictionary<string, ClansMascotInfoModel> _infoModelList;
        public string CacheToken { get; set; }

        /// <summary>
        /// Starts with a no-op handler, so raising the event needs no null check even with no
        /// subscribers.
        /// </summary>
        public event Action<string> ModelUpdated = _ => { };

        public ClansMascotStorage()
        {
            _infoModelList = new Dictionary<string, ClansMascotInfoModel>();
        }

        public ClansMascotInfoModel GetClansMascotInfoModel(string clanId)
        {
            if (_infoModelList.TryGetValue(clanId, out var info))
            {
                return info;
            }
            Log.Warn($"Mascot info model not found for clanId:{clanId}. Returning empty model");
            return ClansMascotInfoModel.Empty;
        }

        public string GetClansMascotAssets(string key)
        {
            if (_textAssets.TryGetValue(key, out string textAssets))
            {
                return textAssets;
            }
            Log.Warn($"Don't found an assets value from the key = '{key}'.");
            return string.Empty;
        }

        public void UpdateClansMascotInfo(ClansMascotInfoModel infoModel)
        {
            if (infoModel == null)
            {
                Log.Error($"infoModel == null. can't update mascot info");
                return;
            }
            Log.Info($"ClansMascotInfoModel was stored for clanId ='{infoModel.ClanId}'. ");
            // The entry is written before the event fires, so a handler that reads the storage
            // already sees the new model.
            _infoModelList[infoModel.ClanId] = infoModel;
            ModelUpdated(infoModel.ClanId);
        }

        public void UpdateClansMascotAssets(string key, string text)
        {
            // Overwrites any existing text for the key.
            _textAssets[key] = text;
        }

        public void AddBoughtExtendItem(string extendItemId, string clanId)
        {
            // On a miss this returns the shared Empty instance, and the reference check below
            // depends on that.
            var info = GetClansMascotInfoModel(clanId);
            if (info == ClansMascotInfoModel.Empty)
            {
                Log.Warn($"ClansMascotInfoModel for clanId = '{clanId}' is not found.");
                return;
            }
            // The basic item that the bought extend item pairs with. Every item whose ActiveId
            // equals it is replaced. For example, items with ActiveIds A and B, where bought X
            // pairs with A, become X and B.
            var basic = info.GetPairedItemId(extendItemId);
            List<ClansMascotItemsModel> extendIdsForClan = new List<ClansMascotItemsModel>(info.MascotItemsModel.Length);
            foreach (var extendItem in info.MascotItemsModel)
            {
                if (extendItem.ActiveId == basic)
                {
                    // The replacement keeps the old item's states model and only changes the
                    // active id.
                    extendIdsForClan.Add(new ClansMascotItemsModel(extendItemId, extendItem.MascotStatesModel));
                }
                else
                {
                    extendIdsForClan.Add(extendItem);
                }
            }
            // The model is rebuilt rather than changed in place, and every other field is copied
            // from the current model.
            var newInfo = new ClansMascotInfoModel(info.IntroTutorialName, info.ItemPageTutorialName, info.AssetId, extendIdsForClan.ToArray(), info.MascotChallengeModel, info.ClanId);
            UpdateClansMascotInfo(newInfo);
        }
    }
}
