/*
 * Holds the state of one cashback entry in public, writable fields that are set by a single
 * constructor. CashbackStatusesModel hands out the shared Empty instance when a type is missing,
 * so callers get a placeholder object instead of null.
 */
using System;
using Core.Utils;

namespace BRITEVEX.Cashback.API.Model
{
    public class CashbackStatusItemModel
    {
        public CashbackType Type;
        public RegularCashbackTypes RegularCashbacktype;

		public bool Available;
        public long Duration;
        public string Message;
        public long ExpireIn;
        public CashbackInfoModel Info;
        public int[] Machines;
        public double Balance;
        public double TotalCapacity;
        public double CapacitiesTillNow;
        public string BundleId;
        public int RemainingCashbacks;

        /// <summary>
        /// Empty has Unknown types, zero numbers, empty strings, Array&lt;int&gt;.Empty for
        /// machines, CashbackInfoModel.Empty for info and RemainingCashbacks of -1. It is one
        /// shared object, so a write to any of its fields is seen by every caller that receives it.
        /// </summary>
        public static readonly CashbackStatusItemModel Empty = new CashbackStatusItemModel(CashbackType.Unknown, false,
                                                                        RegularCashbackTypes.Unknown,0, string.Empty, 
                                                                        0, Array<int>.Empty, 0, 0, 0, string.Empty, -1, 
                                                                        CashbackInfoModel.Empty);

        /// <summary>
        /// Parameter order differs from field order: balance comes after totalCapacity and
        /// capacitiesTillNow, and info comes last, so positional calls must follow this signature
        /// and not the field list.
        /// </summary>
        public CashbackStatusItemModel(CashbackType type, bool available, RegularCashbackTypes regularCashbackType, long duration, string message, long expireIn,
									   int[] machines, double totalCapacity, double capacitiesTillNow, double balance, string bundleId, int remainingCashbacks, CashbackInfoModel info)
        {
            Type = type;
            RegularCashbacktype = regularCashbackType;
            Available = available;
            Duration = duration;
            Message = message;
            ExpireIn = expireIn;
            Machines = machines;
            Info = info;
            RemainingCashbacks = remainingCashbacks;
            TotalCapacity = totalCapacity;
            CapacitiesTillNow = capacitiesTillNow;
            Balance = balance;
            BundleId = bundleId;
        }
    }
}
