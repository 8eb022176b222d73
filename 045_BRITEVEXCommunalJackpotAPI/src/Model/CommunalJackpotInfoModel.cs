/*
 * Wraps an array of jackpot models. It is the result of GetJackpotInfo and the payload of
 * PrizePoolsUpdatedAction, and Empty holds a zero-length array.
 */
using System;
using Core.Utils;


namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotInfoModel
    {
        public static readonly CommunalJackpotInfoModel Empty = new CommunalJackpotInfoModel(Array<CommunalJackpotModel>.Empty);


        public readonly CommunalJackpotModel[] Jackpots;


        public CommunalJackpotInfoModel(CommunalJackpotModel[] jackpots)
        {
            Jackpots = jackpots;
        }
    }
}
