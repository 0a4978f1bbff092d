using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Client helpers: the JSON settings that read a client configuration, and the branch build id.
	/// </summary>
	public class SGClientUtils : SGSingleton<SGClientUtils>
	{
		protected SGClientUtils()
		{
		}

		/// <summary>
		/// "$type" names the concrete class of a value, bare ("Ns.Type") or with an assembly
		/// ("Ns.Type, Assembly-CSharp"); "$id" and "$ref" share one object between places.
		/// MonoBehaviour services are added to the persistent "Services" object, as ISGClient.Register
		/// does, and every created ISGJsonReference gets a new Id.
		/// </summary>
		public JsonSerializerSettings CreateConfigruationJsonSettings()
		{
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.TypeNameHandling = TypeNameHandling.Auto;
			settings.SerializationBinder = new ConfigurationBinder();
			settings.PreserveReferencesHandling = PreserveReferencesHandling.Objects;
			settings.ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor;
			settings.ContractResolver = new ConfigurationContractResolver();
			settings.Converters.Add(new SGPropertyChangedEventConverter());
			settings.Converters.Add(new SGJsonEncodingConverter());
			return settings;
		}

		/// <summary>
		/// Empty when the client has no branch, so asset bundles come from the platform folder
		/// itself; otherwise a hash of the build's platform, version, fork and branch.
		/// </summary>
		public string ComputeBranchBuildID(SGClientPlatform platform, int versionCode, string fork, string branch)
		{
			if (string.IsNullOrEmpty(branch))
			{
				return string.Empty;
			}
			return (platform + "/" + versionCode + "/" + fork + "/" + branch).Md5Sum();
		}

		class ConfigurationBinder : DefaultSerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = SGSingleton<SGUtils>.Instance.FindType(typeName);
				return type ?? base.BindToType(assemblyName, typeName);
			}
		}

		class ConfigurationContractResolver : DefaultContractResolver
		{
			protected override JsonObjectContract CreateObjectContract(Type objectType)
			{
				JsonObjectContract contract = base.CreateObjectContract(objectType);
				if (typeof(MonoBehaviour).IsAssignableFrom(objectType))
				{
					contract.DefaultCreator = () => CreateMonoBehaviourService(objectType);
					contract.DefaultCreatorNonPublic = false;
				}

				Func<object> creator = contract.DefaultCreator;
				if (creator != null && typeof(ISGJsonReference).IsAssignableFrom(objectType))
				{
					contract.DefaultCreator = () =>
					{
						object created = creator();
						((ISGJsonReference)created).Id = Guid.NewGuid();
						return created;
					};
				}
				return contract;
			}

			static object CreateMonoBehaviourService(Type type)
			{
				GameObject services = GameObject.Find("Services");
				if (services == null)
				{
					services = new GameObject("Services");
					services.isStatic = true;
					services.hideFlags = UnityEngine.Debug.isDebugBuild ? HideFlags.DontSave : HideFlags.HideAndDontSave;
					Object.DontDestroyOnLoad(services);
				}

				Component service = services.GetComponent(type);
				if (service == null)
				{
					SGSingleton<SGGlobals>.Instance.AllowAddMonoBehaviourService = true;
					service = services.AddComponent(type);
				}
				return service;
			}
		}
	}
}
