/*
 * Logs the Facebook init event once, and can turn a Facebook deep link into a
 * QHSReferrerReceivedEvent broadcast.
 */
using RENNOTIA.Client.QHS;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	public class QHSFacebookService : SGFacebookService
	{
		public override void Initialize (ISGClient provider)
		{
			base.Initialize (provider); 

			// Registered with the argument uint.MaxValue, and removed inside OnInit so that only
			// the first init event is handled.
			Add<SGFacebookInitEvent>(OnInit, uint.MaxValue);
		}
		
		private void OnInit(SGFacebookInitEvent initEvent)
		{	
			Log("QHSFacebookService: facebook init received");
			
			Remove<SGFacebookInitEvent>(OnInit);
		}

		private void RetrieveReferrer ()
		{
			Log("QHSFacebookService: trying to retrieve referrer");

			FB.GetDeepLink((FBResult result) => 
			{
				Log(string.IsNullOrEmpty(result.Error) ? string.Format("QHSFacebookService: {0}", result.Text) : string.Format("QHSFacebookService: {0}", result.Error));

				if (!string.IsNullOrEmpty(result.Text)) 
				{
					Log("QHSFacebookService: referrer found");
					string referrer = WWW.UnEscapeURL(result.Text);
					// Everything after the last '?' is broadcast as the referrer; for example,
					// "a?b?c=1" gives "c=1". Text with no '?' broadcasts nothing.
					int index = referrer.LastIndexOf ("?");
					if (index != -1) 
					{
						Log("QHSFacebookService: broadcasting referrer");
						Broadcast (new QHSReferrerReceivedEvent (referrer.Substring (index + 1)));
					}	
				}	
			});
		}
	}
}
