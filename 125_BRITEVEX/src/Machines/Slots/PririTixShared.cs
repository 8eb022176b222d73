/*
 * Builds the table of slot games for this machine, keyed by integer id. Each entry is a deferred
 * recipe that produces a SlotData in one of two ways. Some entries wrap a hand-written game
 * component class together with a SlotParams. Others build a SlotEngine from the config loader,
 * using the id as a string plus one of two version sets, and call Execute with the controller
 * context and a fresh slot context. Nothing is built until a caller reads an entry's Value.
 */
namespace BRITEVEX.Machines.Slots
{
  using System.Collections.Generic;
  using ArtEngine.Base.ArtEngine.Loader;
  using Bind;
  using Info;
  using global::ReelsEngine;

  /// <summary>
  /// Inherits its construction inputs and its lookup fields from PririTixBase. The only thing it
  /// adds is the concrete id-to-game map that GetSlots returns.
  /// </summary>
  public class PririTixShared: PririTixBase
  {
    /// <summary>
    /// Hands every dependency straight to the base constructor. The fields read in GetSlots
    /// (_controllerContext, _contextInitializer, _streamJson, _idComparer, _versions1, _versions2)
    /// are not declared here, so they must be inherited from the base.
    /// </summary>
    public PririTixShared(ComponentFactory controllerContext, ISlotIdComparer idComparer, Components.Infra.ISlotContextInitializer contextInitializer, ConfigLoader streamJson) : base(controllerContext, idComparer, contextInitializer, streamJson)
    {
    }

    /// <summary>
    /// Each call returns a new dictionary with new Lazy objects, so a built game is reused only
    /// while the caller keeps the same dictionary. Lazy uses its default thread-safe mode, so when
    /// several threads read one entry, only one runs the factory. If a factory throws, that Lazy
    /// caches the exception and throws it again on every later read.
    /// </summary>
    protected override Dictionary<int, System.Lazy<SlotData>> GetSlots()
    {
      // The _idComparer is passed as the dictionary's equality comparer, so lookups and duplicate
      // checks follow it rather than plain int equality. The collection initializer calls Add once
      // per entry, so if the comparer treats two ids as equal, this line throws before anything is
      // returned. Each factory calls _contextInitializer.Create(false) when it runs, giving every
      // game its own context. Entries 357 through 375 also pass a string-to-int map holding the
      // same two keys, and entry 357 uses SlotParams.MultiEngine in place of explicit parameters.
      return new Dictionary<int, System.Lazy<SlotData>>(_idComparer)
      {
        { 1, new System.Lazy<SlotData>(() => new SlotData(new Games.Game001.SlotComponents1(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{2}))) },
        { 2, new System.Lazy<SlotData>(() => new SlotData(new Games.Game002.SlotComponents2(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{2}))) },
        { 12, new System.Lazy<SlotData>(() => new SlotData(new Games.Game012.SlotComponents12(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{2}))) },
        { 18, new System.Lazy<SlotData>(() => new SlotEngine.SlotEngine(_streamJson, "18", _versions1, new SlotParams(3,5,new[]{2})).Execute(_controllerContext, _contextInitializer.Create(false))) },
        { 47, new System.Lazy<SlotData>(() => new SlotEngine.SlotEngine(_streamJson, "47", _versions1, new SlotParams(3,5,new[]{2},null,null,null,false,null,null,0,3)).Execute(_controllerContext, _contextInitializer.Create(false))) },
        { 48, new System.Lazy<SlotData>(() => new SlotData(new Games.Game048.SlotComponents48(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5))) },
        { 275, new System.Lazy<SlotData>(() => new SlotData(new Games.Game275.SlotComponents275(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{2}))) },
        { 288, new System.Lazy<SlotData>(() => new SlotEngine.SlotEngine(_streamJson, "288", _versions2, new SlotParams(4,5,new[]{2,14,15}, new[] {1, 16})).Execute(_controllerContext, _contextInitializer.Create(false))) },
        { 289, new System.Lazy<SlotData>(() => new SlotData(new Games.Game289.SlotComponents289(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4,5,new[]{2, 14, 15, 16, 17}))) },
        { 292, new System.Lazy<SlotData>(() => new SlotEngine.SlotEngine(_streamJson, "292", _versions2, new SlotParams(3,5)).Execute(_controllerContext, _contextInitializer.Create(false))) },
        { 295, new System.Lazy<SlotData>(() => new SlotData(new Games.Game295.SlotComponents295(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{2}))) },
        { 297, new System.Lazy<SlotData>(() => new SlotData(new Games.Game297.SlotComponents297(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{2}))) },
        { 298, new System.Lazy<SlotData>(() => new SlotData(new Games.Game298.SlotComponents298(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{2}))) },
        { 301, new System.Lazy<SlotData>(() => new SlotEngine.SlotEngine(_streamJson, "301", _versions1, new SlotParams(3,5,new[]{2}, new[] {1})).Execute(_controllerContext, _contextInitializer.Create(false))) },
        { 305, new System.Lazy<SlotData>(() => new SlotData(new Games.Game305.SlotComponents305(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4,5,new[]{2}))) },
        { 318, new System.Lazy<SlotData>(() => new SlotEngine.SlotEngine(_streamJson, "318", _versions1, new SlotParams(3,5,new[]{2}, new [] {1, 11})).Execute(_controllerContext, _contextInitializer.Create(false))) },
        { 319, new System.Lazy<SlotData>(() => new SlotEngine.SlotEngine(_streamJson, "319", _versions2, new SlotParams(4,5,new[]{2}, null, null, null, false, null, null, 0, 4)).Execute(_controllerContext, _contextInitializer.Create(false))) },
        { 321, new System.Lazy<SlotData>(() => new SlotData(new Games.Game321.SlotComponents321(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{2,11,12,13,14,15,16,17,18, 23},null, new List<LongIcon>
        {
          new LongIcon(2, 2),
        }))) },
        { 325, new System.Lazy<SlotData>(() => new SlotData(new Games.Game325.SlotComponents325(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{0,2}, null, null, null, false, new List<int>(), new[]
        {
          13, 14, 15
        }, 10))) },
        { 329, new System.Lazy<SlotData>(() => new SlotData(new Games.Game329.SlotComponents329(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{2}))) },
        { 335, new System.Lazy<SlotData>(() => new SlotData(new Games.Game335.SlotComponents335(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4, 5, new[] { 0, 2, 13 }))) },
        { 348, new System.Lazy<SlotData>(() => new SlotData(new Games.Game348.SlotComponents348(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4, 6, new[] { 2, 14 }, new List<int> { 1, 13, 15, 23, 24 }, null,null,false, new List<int> { 1, 13, 23, 24 }))) },
        { 351, new System.Lazy<SlotData>(() => new SlotData(new Games.Game351.SlotComponents351(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4, 5, new[] { 2 }, new[] { 1 }, null, null, false, new []{1}))) },
        { 352, new System.Lazy<SlotData>(() => new SlotData(new Games.Game352.SlotComponents352(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new[] {2, 11}, new []{1}))) },
        { 355, new System.Lazy<SlotData>(() => new SlotData(new Games.Game355.SlotComponents355(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4,6,new[]{2}, null, null, null, false, new int[1]))) },
        { 357, new System.Lazy<SlotData>(() => new SlotData(new Games.Game357.SlotComponents357(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, new Dictionary<string, int>
        {
          {"progressiveFeature", 2},
          {"checkpoint", 2}
        })) },
        { 361, new System.Lazy<SlotData>(() => new SlotData(new Games.Game361.SlotComponents361(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1,-1, null, null, null, null, false, null, null, 0, 1, -1, true, true), new Dictionary<string, int>
        {
          {"progressiveFeature", 2},
          {"checkpoint", 2}
        })) },
        { 364, new System.Lazy<SlotData>(() => new SlotData(new Games.Game364.SlotComponents364(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3,5,new[]{3}, new []{1, 13}), new Dictionary<string, int>
        {
          {"progressiveFeature", 2},
          {"checkpoint", 2}
        })) },
        { 370, new System.Lazy<SlotData>(() => new SlotData(new Games.Game370.SlotComponents370(_controllerContext, _contextInitializer.Create(false)), new SlotParams(5,5,new[]{2}, new[] { 1, 12 }), new Dictionary<string, int>
        {
          {"progressiveFeature", 2},
          {"checkpoint", 2}
        })) },
        { 375, new System.Lazy<SlotData>(() => new SlotData(new Games.Game375.SlotComponents375(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4,6,null, new[] { 1 }), new Dictionary<string, int>
        {
          {"progressiveFeature", 2},
          {"checkpoint", 2}
        })) },
      };
    }
  }
}
