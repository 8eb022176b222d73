/*
 * Holds the fixed configuration of game 510: a five-reel, four-row field on one engine, scatter
 * and wild icon ids, the fake-reel setup, icon comparison groups, sound and icon mappings,
 * anticipation rules and field geometry. Properties without initializers are get-only and filled
 * once in the constructor. The rest are set inline, and only WinlineDelay can change afterward.
 * The win-line classes read the wild, cover and delay values through
 * ISlotComponents510Configuration.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Games.Game510.Slot.Icon;
using BRITEVEX.Machines.Slots.Components.FakeReels.Abstracts;
using BRITEVEX.Machines.Slots.Components.FakeReels.Builder;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Source;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;
using Monosyne;
using ReelsEngine;
using Size = Monosyne.Size;

namespace BRITEVEX.Machines.Games.Game510
{
  public class WickedHeistConstants : ISlotComponents510Configuration
  {
    public int MaxIconsCount { get; }
    public SlotParams SlotParams { get; }
    public Size FieldSize { get; }
    public MultiEngineReelMapping[] ReelMapping { get; }
    public IReadOnlyList<int> FakeReelsMysteryIconTarget { get; }
    public IReadOnlyList<int> FakeReelsMysteryIconSource { get; }
    public IFakeReelsConfig[] FakeReelsConfig { get; }
    public GroupsIconComparerInfo[] IconComparerInfos { get; }
    public KeyValuePair<int, int>[] IconSoundMapping { get; }
    public IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs { get; }
    public List<GameFieldGeometryModel> GameFieldGeometry { get; }
    public KeyValuePair<int, int>[] IconMapping { get; }

    public int WildIcon { get; } = 2;

    public int WildIconStaticAnimId { get; } = 17;

    public int IconsInReel { get; } = 4;

    /// <summary>
    /// Icon id that GetReelIndex counts to find fully wild reels, and that StartAnimationOnIcon
    /// compares with an icon's drawable index.
    /// </summary>
    public int WildIconReplacement { get; } = 13;

    /// <summary>
    /// Format pattern filled with a 1-based reel number, so reel index 2 gives "wildCoverReel3".
    /// </summary>
    public string WildCoverPatternId { get; } = "wildCoverReel{0}";
    /// <summary>
    /// Scene resource path that the action source loads and the resource monitor watches.
    /// </summary>
    public string WildCoversPath { get; } = "wildCovers/scene.object";
    public string PopupRespinId { get; } = "PopupRespin";
    /// <summary>
    /// Passed into SlotParams and reused as the anticipation target list, so both use the same ids.
    /// </summary>
    public int[] ScatterIconsIds { get; } = { 1, 15 };
    public int TallIconId { get; } = 20;
    /// <summary>
    /// Delay before the wild overlay is attached in the all-lines animation; the setter lets it
    /// change after construction.
    /// </summary>
    public int WinlineDelay { get; set; } = 50;

    public WickedHeistConstants()
    {
      MaxIconsCount = 107;

      SlotParams = new SlotParams(4, 5, scatterIcons: ScatterIconsIds);
      FieldSize = new Size(5, 4);
      FakeReelsMysteryIconTarget = new List<int> { 1 };
      FakeReelsMysteryIconSource = new List<int> { 16 };

      // A single fake-reels setup that combines a default reels provider with the
      // inverted-reel-order rule and this game's rules provider fed the mystery target and source
      // lists. It also uses the default reel-set and rules-chain builders, the standard reel mode
      // and symbol icon enumeration.
      FakeReelsConfig = new IFakeReelsConfig[]
      {
        new FakeReelsConfig(
          new global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.DefaultReelsConfigProvider(
            new global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.InvertedReelsOrderRule()),
          new WickedHeistRulesConfigProvider(FakeReelsMysteryIconTarget, FakeReelsMysteryIconSource),
          new global::BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders.DefaultReelSetBuilder(),
          new DefaultRulesChainBuilder(),
          ReelsModeType.Standard,
          new SymbolIconEnumeratorProvider())
      };

      // One engine mapping whose rectangle starts at the origin and spans the whole 5 by 4 field.
      ReelMapping = new[]
      {
        new MultiEngineReelMapping(new Rectangle(0, 0, 5, 4), FieldSize, new WinLinesMapping(1, 0b10000000000))
      };

      // Icons 1, 15 and 17 form one group that is compared with CompareIconsYandX.
      IconComparerInfos = new[]
      {
        new GroupsIconComparerInfo(new[] {1, 15, 17}, SimpleIconComparer.CompareIconsYandX)
      };

      IconSoundMapping = new[]
      {
        new KeyValuePair<int, int>(15, 1),
        new KeyValuePair<int, int>(11, 9),
        new KeyValuePair<int, int>(10, 9),
        new KeyValuePair<int, int>(15, 1)
      };

      // Maps icon 15 to icon 1; both are scatter ids.
      IconMapping = new[]
      {
        new KeyValuePair<int, int>(15, 1)
      };

      // One anticipation rule on field 0: it targets the scatter ids, allows one icon per reel on
      // each of the five reels, and needs three icons both to win and to start anticipation.
      AnticipationConfigs = new[]
      {
        new AnticipationBaseTypeConfig
        {
          TargetIconIds = ScatterIconsIds.ToList(),
          PossibleIconsAmountPerReels = new List<int> {1, 1, 1, 1, 1},
          Priority = 0,
          GameFieldId = 0,
          AnticipatorId = 0,
          IconsNumForWin = 3,
          IconsMinNumForAnticipation = 3
        }
      };

      // Geometry for the single game field 0, matching the five reels of FieldSize.
      GameFieldGeometry = new List<GameFieldGeometryModel>
      {
        new GameFieldGeometryModel
        {
          GameFieldIndex = 0,
          ReelsAmount = 5
        }
      };
    }
  }
}
