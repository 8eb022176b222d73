/*
 * Receive-only list of SkuManiaMachineData, built by deserializing each dictionary of the Machines
 * array in order.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SkuManiaMachinesDto : IFastDeserializable {
		public SkuManiaMachineData[] Machines;

		public void Deserialize(IDictionary<string, object> data) {
			// The value must be exactly IDictionary<string, object>[]; an empty array gives an
			// empty list.
			var array = (IDictionary<string, object>[])data["Machines"];
			Machines = new SkuManiaMachineData[array.Length];
			
			for(var i = 0; i < array.Length; i++) {
				var d = new SkuManiaMachineData();
				d.Deserialize(array[i]);
				Machines[i] = d;
			}
		}
	}
}
