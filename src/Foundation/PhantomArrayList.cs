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

		public void PushBack(T item)
		{
			Add(item);
		}

		public int Size()
		{
			return Count;
		}

		public T Last()
		{
			return this[Count - 1];
		}

		public void ReplaceAt(int index, T item)
		{
			this[index] = item;
		}
	}
}
