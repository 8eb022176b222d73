/*
 * Gives read access to the clan mascot data held in the mascot storage and relays the storage's
 * update notifications. The constructor subscribes to the storage's ModelUpdated event and Dispose
 * unsubscribes, so an instance keeps receiving updates from the storage until it is disposed.
 * Header texts for the item list are put together from asset strings that are looked up by key in
 * the same storage.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using BRITEVEX.ClansMascot.Common.Config;
using BRITEVEX.ClansMascot.Common.Model;
using BRITEVEX.ClansMascot.Common.Storage;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Interactor
{
	internal class MascotInfoInteractor: IMascotInfoInteractor, IDisposable
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MascotInfoInteractor));

		private readonly IClansMascotStorage _mascotStorage;
		
		/// <summary>
		/// Starts with an empty handler so it can be raised without a null check, even when nobody
		/// has subscribed.
		/// </summary>
		public event Action<string>  ModelUpdated = _ => { };
		
		public MascotInfoInteractor (IClansMascotStorage mascotStorage)
		{
			_mascotStorage = mascotStorage;
			_mascotStorage.ModelUpdated += OnMascotModelUpdated;
		}

		private void OnMascotModelUpdated(string clanId)
		{
			// Passes the clan id unchanged to this interactor's own subscribers.
			ModelUpdated(clanId);
		}

		public ClansMascotInfoModel GetMascotInfo (string clanId)
		{
			return _mascotStorage.GetClansMascotInfoModel(clanId);
		}

		public  ClansMascotItemsModel[] GetMascotItemsModel (string clanId)
		{
			// The items come directly from the model that GetMascotInfo returns for the clan.
			return GetMascotInfo(clanId).MascotItemsModel;
		}

		private string GetClansMascotAssets(string key)
		{
			return _mascotStorage.GetClansMascotAssets(key);
		}

		/// <summary>
		/// Builds a new dictionary on every call, with one entry per header state; only
		/// BasicProgress gets an image URL, and the two completed states get an empty one.
		/// </summary>
		public Dictionary<ClansMascotItemScrollHeaderState, ClansMascotItemListHeaderTexts> GetHeaderText()
		{
			return new Dictionary<ClansMascotItemScrollHeaderState, ClansMascotItemListHeaderTexts>
			{
				{
					ClansMascotItemScrollHeaderState.BasicProgress,
					new ClansMascotItemListHeaderTexts(GetClansMascotAssets (ClansMascotAssetsConst.HeaderProgressHeadline),
					                                   GetClansMascotAssets (ClansMascotAssetsConst.HeaderProgressSubtitle),
					                                   GetClansMascotAssets (ClansMascotAssetsConst.HeaderProgressImageUrl))
				},
				{
					ClansMascotItemScrollHeaderState.OnlyBasicCompleted,
					new ClansMascotItemListHeaderTexts(GetClansMascotAssets (ClansMascotAssetsConst.HeaderOnlyBasicCompletedHeadline),
					                                   GetClansMascotAssets (ClansMascotAssetsConst.HeaderOnlyBasicCompletedSubtitle),
					                                   string.Empty)
				},
				{
					ClansMascotItemScrollHeaderState.AllCompleted,
					new ClansMascotItemListHeaderTexts(GetClansMascotAssets (ClansMascotAssetsConst.HeaderAllCompletedHeadline),
					                                   GetClansMascotAssets (ClansMascotAssetsConst.HeaderAllCompletedSubtitle),
					                                   string.Empty)
				}
			};
		}

		public void Dispose ()
		{
			// Unsubscribing removes the storage's reference to this instance's handler.
			_mascotStorage.ModelUpdated -= OnMascotModelUpdated;
			Log.Info($"{nameof (MascotInfoInteractor)} was disposed.");
		}
	}
}
