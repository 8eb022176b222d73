/*
 * Reads step data JSON into a StepDataDto, choosing the payload class from the dataType string.
 * ReadJson loads the object and normalizes the type name with IsTypeValid. It then asks
 * GetDataType for the class to bind the data property to. Any failure is logged and turned into an
 * unknown, empty result instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SF.Common.Dto;
using SF.Common.Logging;
using BRITEVEX.Tutorial.Api.Model;
using XLog;

namespace BRITEVEX.Tutorial.Api.Dto.StepData
{
	public class TutorialStepDataDtoConverter : JsonConverter
	{
		protected Logger Log => LogManager.Default.GetLogger("TutorialStepDataDtoConverter");

		/// <summary>
		/// Lookup is case-sensitive, so "Spin" falls back to unknown; adding a step type means
		/// adding its constant here.
		/// </summary>
		private readonly Dictionary<string, Type> _stepDataTypes = new Dictionary<string, Type>
		{
			{ TutorialStepDataType.Unknown, typeof(StepDataBase) },
			{ TutorialStepDataType.Machine, typeof(OnBoardingProgressStepData) },
			{ TutorialStepDataType.Spin, typeof(OnBoardingProgressStepData) },
			{ TutorialStepDataType.ReachLevel, typeof(OnBoardingProgressStepData) },
			{ TutorialStepDataType.LevelUp, typeof(OnBoardingProgressStepData) }
		};

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) {}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			try
			{
				var jObject = JObject.Load(reader);
				var typeName = jObject.Value<string>("dataType");

				// Missing, empty or unlisted names become unknown; for example "foo" makes the
				// data bind as plain StepDataBase.
				typeName = IsTypeValid(typeName) ? typeName : TutorialStepDataType.Unknown;

				var jDataValue = jObject.GetValue("data");
				
				return new StepDataDto
				{
					dataType = typeName,
					data = jDataValue != null ? jDataValue.ToObject(GetDataType(typeName)) as StepDataBase : StepDataBase.Empty
				};
			}
			catch (Exception ex)
			{
				Log.Error(LogCategory.Feature | LogCategory.Api, "Tutorial: error occurred during stepDataDto converting", ex);
				return new StepDataDto
				{
					dataType = TutorialStepDataType.Unknown,
					data = StepDataBase.Empty
				};
			}
		}

		private bool IsTypeValid(string typeName)
		{
			// The empty check comes first because Dictionary.ContainsKey throws on a null key.
			return !string.IsNullOrEmpty(typeName) && _stepDataTypes.ContainsKey(typeName);
		}

		private Type GetDataType(string typeName)
		{
			// Falls back to StepDataBase for an unlisted name, though ReadJson only passes names
			// it has already normalized.
			return _stepDataTypes.TryGetValue(typeName, out var type) ? type : typeof(StepDataBase);
		}

		public override bool CanConvert(Type objectType)
		{
			return objectType.GetTypeInfo().IsSubclassOf(typeof(StepDataDto));
		}
	}
}
