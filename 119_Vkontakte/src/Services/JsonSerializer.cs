/*
 * Serializes and deserializes DataContract-annotated types with DataContractJsonSerializer,
 * creating a new serializer per call from one shared settings object. Deserialization failures are
 * logged and rethrown as SDK exceptions, with a contract mismatch reported separately from
 * anything else.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using XLog;
using Vkontakte.Exceptions;

namespace Vkontakte.Services
{

	internal sealed class JsonSerializer : ISerializer
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(JsonSerializer));

		private readonly DataContractJsonSerializerSettings _dataContractJsonSerializerSettings;

		public JsonSerializer()
		{
			// Dates are written and read as day.month.year without padding, e.g. 5 March 1990 as
			// "5.3.1990".
			_dataContractJsonSerializerSettings = new DataContractJsonSerializerSettings
			{
				DateTimeFormat = new DateTimeFormat("d.M.yyyy")
			};
		}

		public void Serialize<T>(Stream serializationStream, T serializationObject) where T : class
		{
			CreateDataContractJsonSerializer<T>()
				.WriteObject(serializationStream, serializationObject);
		}

		public T Deserialize<T>(Stream serializationStream) where T : class
		{
			try
			{
				return (T) CreateDataContractJsonSerializer<T>()
					.ReadObject(serializationStream);
			}
			catch (HttpRequestException httpRequestException)
			{
				Log.Error("Could not perform request due to HTTP/s issue.", httpRequestException);
				throw new VkontakteHttpRequestException("Could not perform request due to HTTP/s issue.", httpRequestException);
			}
			catch (SerializationException serializationException)
			{
				// Logs whatever remains of the stream from its current position to aid diagnosis;
				// this closes the caller's stream.
				var content = ReadContentFromExistingStream(serializationStream);
				Log.Error($"Cannot deserialize requested DTO.. Received content: {content}.", serializationException);
				throw new VkontakteContractException("Cannot deserialize requested DTO.", serializationException);
			}
			catch (Exception exception)
			{
				Log.Fatal("Unknown error occured during processing request to Vkontakte API.", exception);
				throw new UnknownErrorOccurredException("Unknown error occured during processing request to Vkontakte API.", exception);
			}
		}

		private static string ReadContentFromExistingStream(Stream serializationStream)
		{
			// Disposing the StreamReader also disposes the underlying stream, so the stream cannot
			// be read again after this.
			using (var streamReader = new StreamReader(serializationStream, Encoding.UTF8))
			{
				return streamReader.ReadToEnd();
			}
		}

		/// <summary>
		/// A serializer is bound to one type, so a new one is built for each T with the shared date
		/// settings.
		/// </summary>
		private DataContractJsonSerializer CreateDataContractJsonSerializer<T>()
		{
			return new DataContractJsonSerializer(typeof(T), _dataContractJsonSerializerSettings);
		}
	}
}
