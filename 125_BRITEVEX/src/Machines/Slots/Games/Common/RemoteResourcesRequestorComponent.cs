using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core;
using ArtEngine.Core.ArtEngine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	/// <summary>
	/// Компонент для запроса ремот ресурсов.
	/// </summary>
	public class RemoteResourcesRequestorComponent : SlotComponentBase
	{
		/// <summary>
		/// Теги, которые следует запросить для скачивания. Теги без расширения. Пример: tag1, tag2, tag2.iOS
		/// </summary>
		public List<string> RemoteResourcesTags { get; set; }
		private readonly IRemoteAssetsHandler _remoteAssetsHandler;

		public RemoteResourcesRequestorComponent(IRemoteAssetsHandler remoteAssetsHandler)
		{
			_remoteAssetsHandler = remoteAssetsHandler;
		}

		public override void InitData(Dictionary<string, object> data)
		{
			// The "tags" key must be present in data. A missing key throws when the dictionary is
			// indexed.
			var remoteResourcesTags = data["tags"].GetStringArr().ToList();
			RemoteResourcesTags = remoteResourcesTags;
		}


		protected override void OnInitialize()
		{
			// Tags are requested one at a time and in list order. Duplicate tags are requested
			// again. InitData must run first, or the list is null.
			base.OnInitialize();
			foreach (var tag in RemoteResourcesTags)
			{
				_remoteAssetsHandler.RequestResources(tag);
			}
		}
	}
}
