/*
 * Fetches a clan's mascot info from the server and copies it into mascot storage.
 * GetMascotInfoWithOverlay shows an overlay on a view context during a fetch made under a fresh
 * cache token. GetMascotInfo lets callers pass a token so several calls share one request. A
 * single task cache keyed by clan id holds the request, and once it completes, later calls for
 * that clan read storage instead.
 */
using System;
using Linq.Extras;
using Nito.AsyncEx;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.ClansMascot.Common.Service;
using BRITEVEX.ClansMascot.Common.Storage;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Common.Model;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Provider
{
    internal class MascotInfoProvider : IMascotInfoProvider
    {
        private readonly IClansMascotService _service;
        private readonly IClansMascotStorageMutable _storageMutable;
        private readonly IClansMascotStorage _storage;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IViewContextProvider _viewContextProvider;
        
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotInfoProvider");
        
        public MascotInfoProvider(
            IClansMascotService service, 
            IClansMascotStorageMutable storageMutable, 
            IClansMascotStorage storage, 
            IOverlayFactory overlayFactory,
            IViewContextProvider viewContextProvider)
        {
            _service = service;
            _storageMutable = storageMutable;
            _storage = storage;
            _overlayFactory = overlayFactory;
            _viewContextProvider = viewContextProvider;
        }

        /// <summary>
        /// Most recent request, made for _cacheClanId; set to null whenever the cache token
        /// changes.
        /// </summary>
        private Task<ClansMascotInfoModel> _cache;

        private string _cacheClanId;
        
        public async Task<ClansMascotInfoModel> GetMascotInfoWithOverlay(string clanId, string viewContextId, CancellationToken stopToken)
        {
            // An unknown view context id returns Empty before any overlay is shown or request is
            // made.
            if (!_viewContextProvider.TryGet(viewContextId, out IViewContext viewContext))
            {
                Log.Error($"Can not find View context with id = '{viewContextId}'.");
                return ClansMascotInfoModel.Empty;
            }
            
            // A fresh GUID differs from the stored token, so unless clanId is empty this call
            // clears the cache and starts a new request.
            var cacheToken = Guid.NewGuid().ToString();

            // The handle from Show is disposed once the awaited fetch returns or throws.
            using (_overlayFactory.Show(viewContext))
            {
                return await GetMascotInfo(clanId, cacheToken, stopToken);
            }
        }
        
        /// <summary>
        /// Returns Empty for an empty clan id, a cancelled token, or a null or Empty model, and
        /// never returns null on these paths.
        /// </summary>
        public async Task<ClansMascotInfoModel> GetMascotInfo(string clanId, string cacheToken, CancellationToken stopToken)
        {
            if (string.IsNullOrEmpty(clanId))
            {
                Log.Error($"Can not update ClansMascotInfo, because clanId IsNullOrEmpty");
                return ClansMascotInfoModel.Empty;
            }
            
            if (_storageMutable.CacheToken != cacheToken)
            {
                ClearCache(cacheToken);
            }

            var model = await GetMascotInfoTask(clanId);

            // Checked only after the await, because the request itself runs without the token.
            if (stopToken.IsCancellationRequested)
            {
                Log.Info($"Can not update ClansMascotInfo, stopToken.IsCancellationRequested");
                return ClansMascotInfoModel.Empty;
            }
            
            // ClansMascotInfoModel defines no equality operator, so this compares references with
            // the shared Empty instance.
            if (model == null || model == ClansMascotInfoModel.Empty)
            {
                Log.Error($"Can not update ClansMascotInfo, because model == null || model == ClansMascotInfoModel.Empty");
                return ClansMascotInfoModel.Empty;
            }

            // A model served from storage through the completed-cache path is the same reference
            // and is not written again; a fresh server model is a new object and is stored.
            if (_storage.GetClansMascotInfoModel(clanId) != model)
            {
                _storageMutable.UpdateClansMascotInfo(model);
            }
            
            return model;
        }
        
        private Task<ClansMascotInfoModel> GetMascotInfoTask(string clanId)
        {
            // A faulted request, or one made for a different clanId, is dropped and a new one is
            // made. After a request completes, later calls for the same clanId read storage
            // instead of the cached result.
            if (_cache != null && !_cache.IsFaulted && _cacheClanId == clanId)
            {
                if (_cache.IsCompleted)
                {
                    // If the first caller rejected the result or was cancelled before storing it,
                    // this returns whatever storage already held for the clan.
                    var result = _storage.GetClansMascotInfoModel(clanId);
                    return Task.FromResult(result);
                }

                return _cache;
            }

            var newTask = _service.GetMascotInfo(clanId);
            _cache = newTask;
            _cacheClanId = clanId;
            return newTask;
        }

        public void AddBoughtExtendItem(string extendItemId, string clanId)
        {
            // Goes straight to storage and leaves the cached task untouched.
            _storageMutable.AddBoughtExtendItem(extendItemId, clanId);
        }
        
        private void ClearCache(string cacheToken)
        {
            // Only the task is dropped; _cacheClanId stays but cannot match while _cache is null.
            _storageMutable.CacheToken = cacheToken;
            _cache = null;
        }
    }
}
