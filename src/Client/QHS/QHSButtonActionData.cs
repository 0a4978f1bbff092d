/*
 * One action attached to a button: a name and a string-to-string parameter map, each read from
 * JSON into a private field and exposed through a property. ParamsDic stays null when "params" is
 * absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.QHS
{
	public class QHSButtonActionData
	{
		public QHSButtonActionData ()
		{
		}

		[JsonProperty ("name")]
		private string mName;
		public string Name {
			get {
				return mName;
			}
			set {
				mName = value;
			}
		}

		[JsonProperty ("params")]
		private Dictionary<string, string> mParamsDic;
		public Dictionary<string, string> ParamsDic {
			get {
				return mParamsDic;
			}
			set {
				mParamsDic = value;
			}
		}
	}
}
