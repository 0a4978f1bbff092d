/// <summary>
/// A prize contract whose Clone method returns a value of the type parameter.
/// </summary>
public interface IPrize<T>
{
	T Clone();
}
