/*
 * Builds one shared lookup of slot descriptions keyed by ID. The first read of Instance loads and
 * parses the resource, and every later caller gets that same object and dictionary.
 */
namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;
	using Newtonsoft.Json;
	using UnityEngine;

	/// <summary>
	/// The slots this client can play, read from the text asset SGSlotGameDefinitions in Resources
	/// (a JSON list of SGSlotGameInfo).
	/// </summary>
	public class SGSlotGameDefinitions
	{
		public const string ResourceName = "SGSlotGameDefinitions";

		static SGSlotGameDefinitions m_instance;

		readonly Dictionary<int, SGSlotGameInfo> m_slots = new Dictionary<int, SGSlotGameInfo>();

		public static SGSlotGameDefinitions Instance
		{
			get
			{
				if (m_instance == null)
				{
					// The instance is stored before the asset is read, so a missing or unreadable
					// asset is not loaded again on a later call.
					m_instance = new SGSlotGameDefinitions();
					var asset = Resources.Load<TextAsset>(ResourceName);
					// A missing asset leaves the lookup empty rather than failing.
					if (asset != null)
					{
						foreach (var info in JsonConvert.DeserializeObject<List<SGSlotGameInfo>>(asset.text))
						{
							// Assigning by index means a later entry with a repeated ID replaces
							// the earlier one instead of throwing.
							m_instance.m_slots[info.ID] = info;
						}
					}
				}
				return m_instance;
			}
		}

		public SGSlotGameInfo this[int id]
		{
			// An unknown id throws KeyNotFoundException, so use TryGetValue where the id may be
			// absent.
			get { return m_slots[id]; }
		}

		public IEnumerable<SGSlotGameInfo> Slots
		{
			get { return m_slots.Values; }
		}

		public bool TryGetValue(int id, out SGSlotGameInfo info)
		{
			return m_slots.TryGetValue(id, out info);
		}
	}
}
