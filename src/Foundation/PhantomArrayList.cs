namespace RENNOTIA.Foundation
{
	using System.Collections.Generic;

	/// <summary>
	/// The list collection of the slot framework.
	/// </summary>
	public class PhantomArrayList<T> : List<T>
	{
		public T At(int index)
		{
			return this[index];
		}

		public int Size()
		{
			return Count;
		}
	}
}
