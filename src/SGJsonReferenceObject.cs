using System;
using Newtonsoft.Json;

namespace RENNOTIA
{
	/// <summary>
	/// Plain object with the Id by which JSON references name it.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGJsonReferenceObject : ISGJsonReference
	{
		Guid m_id;

		public Guid Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
	}
}
