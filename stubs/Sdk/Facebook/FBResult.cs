// Stand-in for the Facebook SDK's FBResult: the text and the error that a call answers with.
public class FBResult
{
	internal FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }

	public string Error { get; private set; }
}
