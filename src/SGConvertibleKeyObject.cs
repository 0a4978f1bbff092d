using Newtonsoft.Json;

namespace RENNOTIA
{
	/// <summary>
	/// A key object that is a single value in JSON. Concrete types need a constructor taking the
	/// value (see SGKeyObjectsConverter).
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGConvertibleKeyObject<T> : SGKeyObject
	{
		protected SGConvertibleKeyObject()
		{
		}

		protected SGConvertibleKeyObject(T value)
		{
			Value = value;
		}

		public T Value { get; set; }
	}
}
