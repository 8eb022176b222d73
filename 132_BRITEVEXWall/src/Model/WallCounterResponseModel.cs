/*
 * Pairs a wall id with its counter messages. Empty holds an empty id and a zero-length array, and
 * the builder returns it for an invalid DTO or when no message passes the checks.
 */
using System;
using BRITEVEX.Wall.API.Models;

namespace BRITEVEX.Wall.Model {
  public class WallCounterResponseModel {
      public static readonly WallCounterResponseModel Empty = new WallCounterResponseModel(string.Empty,
        Array.Empty<IWallCounterMessageModel>());

      public IWallCounterMessageModel[] Messages { get; }
      public string WallId { get; }

      public WallCounterResponseModel(string wallId, IWallCounterMessageModel[] messages) {
        WallId = wallId;
        Messages = messages;
      }
  }
}
