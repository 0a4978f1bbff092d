using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// One value for each environment, written in JSON under the environment's name, e.g.
	/// { "Development": ..., "Staging": ..., "Production": ... }.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGEnvironmentLookup<T> : ISGEnvironmentLookup<T>
	{
		[JsonProperty("Development")]
		private T m_development;

		[JsonProperty("Staging")]
		private T m_staging;

		[JsonProperty("Production")]
		private T m_production;

		public virtual T LookupValue(SGEnvironment env)
		{
			switch (env)
			{
				case SGEnvironment.Staging:
					return m_staging;
				case SGEnvironment.Production:
					return m_production;
				default:
					return m_development;
			}
		}
	}
}
