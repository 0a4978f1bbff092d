/// <summary>
/// Internal query that tells whether a behaviour is the singleton object.
/// </summary>
internal interface ISingletonMonoBehaviour
{
	bool isSingletonObject { get; }

}
