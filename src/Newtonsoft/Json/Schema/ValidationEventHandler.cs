namespace Newtonsoft.Json.Schema
{
	/// <summary>
	/// Represents the callback method that will handle JSON schema validation events and the <see cref="E:Newtonsoft.Json.Schema.JsonValidatingReader.ValidationEventHandler"/>.
	/// </summary>
	public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
