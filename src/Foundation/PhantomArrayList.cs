namespace RENNOTIA.Foundation
{
	using System.Collections.Generic;

	/// <summary>
	/// The list collection of the slot framework.
	/// </summary>
	public class PhantomArrayList<T> : List<T>
	{
		public PhantomArrayList()
		{
		}

		public PhantomArrayList(int capacity) : base(capacity)
		{
		}

		/// <summary>
		/// Takes the first item off the list.
		/// </summary>
		public T PopFront()
		{
			T item = this[0];
			RemoveAt(0);
			return item;
		}

		/// <summary>
		/// Puts the items in a random order.
		/// </summary>
		public void Shuffle()
		{
			for (int i = Count - 1; i > 0; i--)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				T item = this[i];
				this[i] = this[j];
				this[j] = item;
			}
		}
		public T At(int index)
		{
			return this[index];
		}

		public void PushBack(T item)
		{
			Add(item);
		}

		/// <summary>
		/// Puts the item first on the list.
		/// </summary>
		public void PushFront(T item)
		{
			Insert(0, item);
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
