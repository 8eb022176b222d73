/*
 * Payloads read from an event bus dictionary: the free request carries only a restore flag, and
 * the premium request adds a bonus id, a win value and selected item ids. Each Deserialize casts
 * the values directly, so a value of another runtime type throws InvalidCastException.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.LottoBonus.Contracts
{
    public class LottoBonusFreeData : IFastDeserializable
    {
        public bool IsRestore;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            IsRestore = (bool)data["IsRestore"];
        }
    }
    
    public class LottoBonusPremiumData : IFastDeserializable
    {
        public bool IsRestore;
        public string BonusId;
        public double BonusWinValue;
        public int[] SelectedItemsIds;

        public void Deserialize(IDictionary<string, object> data)
        {
            IsRestore = (bool)data["IsRestore"];
            BonusId = (string)data["BonusId"];
            BonusWinValue = (double)data["BonusWinValue"];
            SelectedItemsIds = (int[])data["SelectedItemsIds"];
        }
    }
}
