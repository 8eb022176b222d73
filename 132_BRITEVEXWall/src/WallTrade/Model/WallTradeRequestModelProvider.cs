/*
 * Builds a trade-request wall message model from a raw message DTO for the message type
 * "TradeRequest". Provide first builds the payload, then runs the feature info lookup and the text
 * asset preparation concurrently, then resolves the sender and picks a concrete request model type
 * from the payload's feature. The checks shown report failure by returning WallMessageModel.Empty,
 * with a log entry for all of them except empty assets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using XLog;

namespace BRITEVEX.Wall.WallTrade.Model
{
	public class WallTradeRequestModelProvider : IWallMessageModelProvider
	{
		public string MessageType => "TradeRequest";

		private readonly IWallTradeRequestPayloadModelBuilder _payloadBuilder;
		/// <summary>
		/// Candidates for item info, searched by feature; if several share a feature the first one
		/// wins.
		/// </summary>
		private readonly IEnumerable<BRITEVEX.Wall.API.WallTrade.IWallTradeItemInfoProvider> _itemInfoProviders;
		private readonly BRITEVEX.Wall.Provider.IWallMessageAssetsProvider _assetsProvider;

		public WallTradeRequestModelProvider(
			IWallTradeRequestPayloadModelBuilder payloadBuilder,
			IEnumerable<BRITEVEX.Wall.API.WallTrade.IWallTradeItemInfoProvider> itemInfoProviders,
			BRITEVEX.Wall.Provider.IWallMessageAssetsProvider assetsProvider)
		{
			_payloadBuilder = payloadBuilder;
			_itemInfoProviders = itemInfoProviders;
			_assetsProvider = assetsProvider;
		}

		private static readonly Logger Log = LogManager.Default.GetLogger("WallTradeRequestModelProvider");

		public async Task<IWallMessageModel> Provide(Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto,
			long serverTimestampMs)
		{
			WallTradeRequestPayloadModel payload =
				_payloadBuilder.Build(usersInfo, messageDto.payload, serverTimestampMs);
			if (payload == WallTradeRequestPayloadModel.Empty)
			{
				Log.Error("Can not provide model. payload == WallTradeRequestPayloadModel.Empty");
				return WallMessageModel.Empty;
			}

			IWallTradeItemInfoModel featureInfoModel;
			WallMessageAssetsModel assetsModel;
			try
			{
				// Started alongside the assets task so both run together; an unsupported feature
				// throws here synchronously, still inside the try.
				Task<IWallTradeItemInfoModel> itemInfoTask = PrepareFeatureInfo(payload, serverTimestampMs);

				Task<WallMessageAssetsModel> assetsModelTask =
					_assetsProvider.PrepareAssets(messageDto, WallAssetsConst.TradeRequestTexts, addDefaultAssets: false);

				// WhenAll rethrows a fault from either task, which the catch below turns into an
				// Empty result; reading Result afterwards does not block because both tasks have
				// completed.
				await Task.WhenAll(assetsModelTask, itemInfoTask);
				featureInfoModel = itemInfoTask.Result;
				assetsModel = assetsModelTask.Result;
			}
			catch (Exception e)
			{
				Log.Error("Skipping Trade Request message: " + e.Message);
				return WallMessageModel.Empty;
			}

			// Empty assets drop the message without a log entry.
			if (assetsModel == WallMessageAssetsModel.Empty)
			{
				return WallMessageModel.Empty;
			}

			WallUserModel senderUserInfo = GetUserInfo(usersInfo, messageDto.senderUserId);
			if (senderUserInfo == WallUserModel.Empty)
			{
				Log.Error("Can not build model. userInfo == WallUserModel.Empty");
				return WallMessageModel.Empty;
			}

			// Each supported feature maps to its own subclass, which fixes the TradeRule; a
			// feature that has an info provider but no case here still falls to default.
			switch (payload.Feature)
			{
				case GameFeature.SlotOCards:
					return new WallTradeSlotoCardsRequestModel(messageDto.channel, messageDto.timestampMs, messageDto.messageId,
						senderUserInfo, payload, assetsModel, featureInfoModel);
				case GameFeature.snl:
					return new WallTradeSnakeRequestModel(messageDto.channel, messageDto.timestampMs, messageDto.messageId,
						userModel: senderUserInfo, payload, assetsModel, featureInfoModel);
				case GameFeature.FroggyBlast:
					return new WallTradeBlastGameRequestModel(messageDto.channel, messageDto.timestampMs, messageDto.messageId,
						userModel: senderUserInfo, payload, assetsModel, featureInfoModel);
				case GameFeature.MedusaDoors:
					return new WallTradeDoorsGameRequestModel(messageDto.channel, messageDto.timestampMs, messageDto.messageId,
						userModel: senderUserInfo, payload, assetsModel, featureInfoModel);
				default:
					Log.Error($"Can not build model. payload.Feature is unknown:{payload.Feature}");
					return WallMessageModel.Empty;
			}
		}

		/// <summary>
		/// Chooses the provider whose Feature matches the payload and asks it for item info, with
		/// ItemId and ItemGroupId cast to int; no matching provider throws ArgumentException, which
		/// Provide catches.
		/// </summary>
		private Task<IWallTradeItemInfoModel> PrepareFeatureInfo(WallTradeRequestPayloadModel payload,
			long serverTimestampMs)
		{
			BRITEVEX.Wall.API.WallTrade.IWallTradeItemInfoProvider provider =
				_itemInfoProviders.FirstOrDefault(infoProvider => infoProvider.Feature == payload.Feature);
			if (provider == null)
			{
				var errMsg = $"Feature {payload.Feature} is not supported by Wall Trade. Building empty IWallMessageModel";
				Log.Warn(errMsg);
				throw new ArgumentException(errMsg);
			}

			return provider.GetInfo((int)payload.ItemId, (int)payload.ItemGroupId, serverTimestampMs);
		}

		/// <summary>
		/// Looks the sender up by the decimal string of its id, e.g. id 42 as "42"; a null id or a
		/// missing key yields WallUserModel.Empty.
		/// </summary>
		private WallUserModel GetUserInfo(Dictionary<string, WallUserModel> usersInfo, long? userId)
		{
			if (!userId.HasValue)
			{
				return WallUserModel.Empty;
			}

			if (!usersInfo.TryGetValue(userId.Value.ToString(), out WallUserModel userInfo))
			{
				return WallUserModel.Empty;
			}

			return userInfo;
		}
	}
}
