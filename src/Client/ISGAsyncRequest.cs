using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Example: weights 1 and 3 give scales 0.25 and 0.75; item progress 1.0 and 0.5 gives 0.625
	/// overall.
	/// </summary>
	public interface ISGAsyncRequest
	{
		// Progress for entire service request == sum(item.progress * item.weightScale).
		float Progress { get; }

		System.Exception Exception { get; }
		bool IsDone { get; }
		bool HasBeenCancelled { get; }

		// Resource consumed by a service request as a factor of overall resources.
		int Weight { get; set; }

		// Resource consumed by a service request as a scale of overall resources.
		float WeightScale { get; }

		UnityEvent OnStarted { get; }
		UnityEvent<float> OnProgress { get; }
		UnityEvent OnComplete { get; }
		UnityEvent<System.Exception> OnException { get; }

		void Reset();
		void Cancel();
	}
}
