/*
 * A record contract with an update event and a way to reset to default values.
 */
using UnityEngine.Events;

namespace RENNOTIA
{
	public interface ISGRecord
	{
		UnityEvent OnUpdated { get; }

		void ResetToDefaults();
	}
}
