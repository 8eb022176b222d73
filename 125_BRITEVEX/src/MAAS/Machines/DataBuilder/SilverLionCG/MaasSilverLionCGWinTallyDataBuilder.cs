/*
 * Turns the raw response's "reSpin.chips" entries into chip DTOs, each with a reel index, a line
 * index, a value and a random sound id. It returns them as JSON, sorted by reel and then by line,
 * or returns an empty message when the response has no reSpin block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using JsonParser.Contract;
using JsonParser.Implementation;
using Linq.Extras;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.MAAS.Machines.DataBuilder.SilverLionCG
{
    public class MaasSilverLionCGWinTallyDataBuilder :IArtBuilder
    {
        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            // The whole raw response is converted to JSON just to read its top-level "reSpin"
            // token.
            JsonParser.Contract.IJsonToken winTallyToken = JsonObject.FromObject (response.MaasRawResponse).SelectToken("reSpin");
            if (winTallyToken == null)
            {
                return Message.EmptyMsg;
            }

            // A new Random is created on each Build, used only to pick the sound ids.
            var rand = new Random();
           
            IJsonToken chips = winTallyToken.SelectToken("chips");

            List<MaasSilverLionCGWinTallyIconDto> chipsIcons = new List<MaasSilverLionCGWinTallyIconDto>();
            
            foreach (IJsonToken chip in chips)
            {
                // chip.Path = chips.33 where 33 is icon position index
                string position = chip.Path.Split('.').Last(); 
                // Decodes the position key to a linear index and splits it into reel and line,
                // using ViewReels.Count as the reel count.
                LinearMatrixUtils.GetPositionFromLinearIndex(Adapter.MaasResponseDecoder.DecodeIconIndex(position), response.ViewReels.Count, out var reelIndex, out var lineIndex);
                double iconValue = chip.ToObject<double>();
                // The upper bound is exclusive, so the sound id is 0, 1, 2 or 3.
                int soundId = rand.Next(0, 4);

                MaasSilverLionCGWinTallyIconDto iconDto = new MaasSilverLionCGWinTallyIconDto()
                {
                    reelIndex = reelIndex,
                    lineIndex = lineIndex,
                    iconValue = iconValue,
                    position = position,
                    soundId = soundId
                };

                chipsIcons.Add(iconDto);
            }

            var chipsDto = JsonObject.FromObject(new MaasSilverLionCGWinTallyIconMainDto()
            {
                chips = SortChipsIconsInfo(chipsIcons)
            });
            
            return new Message(new System.Collections.Generic.Dictionary<string, object>
            {
                {"chipsDto", chipsDto}
            });
        }
        
        /// <summary>
        /// The second OrderBy re-sorts by reel, and because OrderBy is stable, lines stay in order
        /// within each reel. For example, (reel1,line0),(reel0,line2),(reel0,line1) become
        /// (0,1),(0,2),(1,0).
        /// </summary>
        private MaasSilverLionCGWinTallyIconDto[] SortChipsIconsInfo(IReadOnlyList<MaasSilverLionCGWinTallyIconDto> chipsIcons)
        {
            return chipsIcons.OrderBy(icon => icon.lineIndex)
                           .OrderBy(icon => icon.reelIndex)
                           .ToArray();
        }
    }
    /// <summary>
    /// One chip cell; Build fills its public fields and passes it to JsonObject.FromObject.
    /// </summary>
    public class MaasSilverLionCGWinTallyIconDto
    {
        public int reelIndex;
        public int lineIndex;
        public double iconValue;
        public string position;
        public int soundId;
    }
    /// <summary>
    /// Wrapper whose chips array is the sorted result of SortChipsIconsInfo.
    /// </summary>
    public class MaasSilverLionCGWinTallyIconMainDto
    {
        public MaasSilverLionCGWinTallyIconDto[] chips;
    }
}
