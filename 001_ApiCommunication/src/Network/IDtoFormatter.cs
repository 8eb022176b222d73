/*
 * Converts DTOs to bytes, and text back into a given runtime type.
 */
using System;

namespace ApiCommunication.Network
{
  public interface IDtoFormatter
  {
    object Deserialize(Type type, string strData);
    byte[] Serialize(object dto);
  }
}
