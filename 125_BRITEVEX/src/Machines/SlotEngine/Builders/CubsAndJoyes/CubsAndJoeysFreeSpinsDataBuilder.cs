/*
 * Turns each spin response into a message for the free-spins art layer, and marks the start of a
 * super free-spins round in the shared DataBuilder. Build hands the response to
 * CreateProgressiveModelDto. That method packs the free-spin mode id, the total spins, the
 * matching cell list from CubsAndJoeysSuperFsGameFieldConfig and the win-line icons picked by
 * _stickyIconIds. Separately, a bus subscription made in the constructor writes a flag when a
 * qualifying bonus game ends. The subscription lives until Dispose is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BonusGame.Api.Model.Dto;
using EventBus;
using JsonParser.Contract;
using JsonParser.Implementation;
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;

namespace BRITEVEX.Machines.SlotEngine.Builders.CubsAndJoyes
{
  public class CubsAndJoeysFreeSpinsDataBuilder : IArtBuilder, IDisposable
  {
    private readonly IEventBusService _subscriber;
    private readonly List<IDisposable> _subscriptions;
    private readonly DataBuilder _builder;

    private const string SuperFsBonusGameType = "CubsAndJoeysSuperFreeSpins";
    /// <summary>
    /// These twelve consecutive ids, 23 through 34, are the only icon ids passed to
    /// GetIconsByIconIds.
    /// </summary>
    private static readonly int[] _stickyIconIds = new[] { 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34 };

    public CubsAndJoeysFreeSpinsDataBuilder(IEventBusService subscriber, DataBuilder builder)
    {
      _subscriber = subscriber;
      _builder = builder;

      _subscriptions = new List<IDisposable>();
      // The handler stays registered until Dispose runs DisposeAll on _subscriptions.
      _subscriptions.Add(_subscriber.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", OnBonusGameFinished));
    }

    public void OnInitialize(StartGameResponseEx startGameResponse)
    {

    }

    public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
    {
      return CreateProgressiveModelDto(response);
    }

    public void Dispose()
    {
      _subscriptions.DisposeAll();
    }

    private IDataMessage CreateProgressiveModelDto(SpinResponseEx currentResponse)
    {
      var winLineAnimIcons = GetWinLineAnimIcons(currentResponse);

      // superFsData is null whenever the mode id is not a key in SuperFsConfig. For example, mode
      // 11 yields its five cell locations, and mode 0 yields null.
      var dict = new Dictionary<string, object>
      {
        { "modeId", currentResponse.FreeSpinModeId },
        { "totalFreeSpins", currentResponse.TotalFreeSpins },
        { "superFsData", CubsAndJoeysSuperFsGameFieldConfig.SuperFsConfig.ContainsKey(currentResponse.FreeSpinModeId) ? CubsAndJoeysSuperFsGameFieldConfig.SuperFsConfig[currentResponse.FreeSpinModeId] : null },
        { "winLineAnimIcons", winLineAnimIcons }
      };

      return new Message(dict);
    }

    private static IJsonObject[] GetWinLineAnimIcons(SpinResponseEx currentResponse)
    {
      // Each icon picked from the win lines is turned into an IJsonObject with
      // JsonObject.FromObject.
      return currentResponse.Combination.GetAll().GetWinLines()
        .GetIconsByIconIds(_stickyIconIds).ToArray()
        .Select(JsonObject.FromObject).ToArray();
    }

    private void OnBonusGameFinished(BonusGameData bonusGameData)
    {
      // Both conditions must hold: the launch mode must be Normal, and the type must equal
      // SuperFsBonusGameType.
      if (bonusGameData.LaunchMode != BonusLaunchModes.Normal || bonusGameData.Type != SuperFsBonusGameType)
      {
        return;
      }
      // This class only writes true under this key.
      _builder.Save("isFirstSuperFreeSpin", true);
    }
  }
}
