using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Marks a view model value that holds a time.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class SGTimerAttribute : Attribute
	{
	}
}
