/*
 * Prepares device settings when the service starts and works out the value returned as
 * DeviceAdvertisingIdentifier. StartService keeps the screen awake and turns off multi-touch, then
 * asks Google Play services through the Java bridge for the advertising id. If the services report
 * they are unavailable, it reads the Android ID instead. If any of those calls throws, it tries
 * the Android ID again and keeps the "Editor" default when that also fails.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.QHS
{
	public class QHSDeviceService : SGDeviceService, IQHSDeviceService
	{
        private string DeviceId = "Editor";

        public string DeviceAdvertisingIdentifier
        {
            get { return DeviceId; }
        }

        /// <summary>
        /// Reads the Settings.Secure android_id value through the current activity's content
        /// resolver, using the Java bridge.
        /// </summary>
        private string GetAndroidId()
        {
            var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            var act = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            var cr = act.Call<AndroidJavaObject>("getContentResolver");
            var secure = new AndroidJavaClass("android.provider.Settings$Secure");
            var androidID = secure.CallStatic<string>("getString", cr, "android_id");

            return secure.CallStatic<string>("getString", cr, "android_id");
        }

        public override void StartService()
        {
            base.StartService();

            UnityEngine.Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;           
			UnityEngine.Input.multiTouchEnabled = false;
			// Ads
			try
			{
				var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				var act = actClass.GetStatic<AndroidJavaObject>("currentActivity");
				var gpUtilClass = new AndroidJavaClass("com.google.android.gms.common.GooglePlayServicesUtil");
				// Google Play services reports 0 when it is available; any other result takes the
				// Android ID path.
				var result = gpUtilClass.CallStatic<int>("isGooglePlayServicesAvailable", act);
				if (result == 0)
				{
	                var gpAdInfoClass = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");
	    	        var gpAdInfo = gpAdInfoClass.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", act);
	        	    DeviceId = gpAdInfo.Call<String>("getId").ToString();
				}
				else
				{
					DeviceId = GetAndroidId();
				}
            }
            catch (Exception)
            {
                try
                {
                    DeviceId = GetAndroidId();
                }
                catch (Exception)
                {
                    // Java bridge unavailable; DeviceId keeps its default.
                }
            }
        }
    }
}
