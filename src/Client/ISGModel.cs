using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Model state flags with change notification.
	/// </summary>
	public interface ISGModel
	{
		/// <summary>
		/// Toggling this raises OnDisabledToggled.
		/// </summary>
		bool Disabled { get; set; }		
		/* This represents a model to be enabled but currently not visible */
		bool Visible { get; set; }		
		bool Paused { get; set; }	
		
		bool HasChildren { get; }
		
		bool ContainsChild(ISGModel model);
		/// <summary>
		/// Passing force raises the update even when nothing has changed.
		/// </summary>
		void TriggerOnModelUpdatedIfChanged(bool force = false);

		UnityEvent OnDisabledToggled { get; }
	}
}
