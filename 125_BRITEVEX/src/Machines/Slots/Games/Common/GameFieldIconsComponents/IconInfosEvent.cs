/*
 * Carries an id and a list of icon locations between slot components. The constructor rejects a
 * null or empty id with ArgumentNullException but does not check the list.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents {
	using System;
	using System.Collections.Generic;
	using Core.Controllers.Infra.Events;
	using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

	/// <summary>
	/// Event for the icons infos.
	/// </summary>
	public class IconInfosEvent : IEvent {
		public readonly string Id;
		public readonly IReadOnlyList<IIconLocation> Data;

		public IconInfosEvent(string id, IReadOnlyList<IIconLocation> data) {
			if (string.IsNullOrEmpty(id)) {
				throw new ArgumentNullException("IconInfosEvent - Parameter 'id' can't be null or empty");
			}

			this.Id = id;
			this.Data = data;
		}
	}
}
