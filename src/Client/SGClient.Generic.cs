/*
 * Generic singleton client that is configured from a JSON TextAsset and owns a reference-counted
 * registry of services. Initialize publishes the instance in SGGlobals and populates its
 * JsonProperty members from the text. It then ensures a logger exists and initializes every
 * registered service before starting any. Register creates a service or raises its reference
 * count, and Unregister disposes it when the count reaches zero. The client also forwards events
 * to a broadcaster kept per client type and counts requests to keep the screen awake.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using Newtonsoft.Json;
using Object = UnityEngine.Object;
using Regex = System.Text.RegularExpressions.Regex;

namespace RENNOTIA.Client
{
	/// <summary>
	/// OptIn limits JSON reading and writing to members marked JsonProperty, including the private
	/// service fields below.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGClient<C> : SGMonoBehaviourSingleton<C>, ISGClient
        where C : SGClient<C>
	{
        protected SGClient()
		{
		}

		/// <summary>
		/// Setup must run before InitializeConfiguredServices because the services it initializes
		/// come from the configuration JSON; a null configuration makes LoadConfiguration throw
		/// when it reads the text.
		/// </summary>
		public static C Initialize(TextAsset configuration)
		{
			Release();
			C instance = Instance;
			SGSingleton<SGGlobals>.Instance.Client = instance;
			instance.Setup(configuration);
			instance.InitializeConfiguredServices();
            return instance;
		}

		protected virtual void Setup(TextAsset configuration)
		{
			LoadConfiguration(configuration);
			
			OnSetupComplete();
		}

		protected virtual void OnSetupComplete()
		{
			// Runs after the JSON load, so a Logger supplied by the configuration is kept and
			// Register is used only as a fallback.
			if(Logger == null)
			{
				Logger = Register<SGUnityLoggingService>();
			}
		}
		#region Configuration

		void LoadConfiguration(TextAsset configuration)
		{
			JsonConvert.PopulateObject(configuration.text, this, SGClientUtils.Instance.CreateConfigruationJsonSettings());
		}
		#endregion
		#region Core
		/// <summary>
		/// Order only affects the order in which these members are written when serializing;
		/// loading follows the order of the JSON text.
		/// </summary>
		[JsonProperty("Device", Order = 0)] ISGDeviceService m_device;
		[JsonProperty("Logger", Order = 1)] ISGLoggingService m_logger;
		[JsonProperty("Serializer", Order = 2)] public ISGSerializationService m_serializer { get; private set; }
		[JsonProperty("Compression", Order = 3)] public ISGCompressionService Compression { get; private set; }
		[JsonProperty("Server", Order = 4)] ISGServerService m_server;
		[JsonProperty("Assets", Order = 5)] ISGAssetService m_assets;
		[JsonProperty("AssetBundles", Order = 6)] public ISGAssetBundleService AssetBundles { get; private set; }
		[JsonProperty("Slots", Order = 7)] public ISGSlotGameService Slots { get; private set; }

		public ISGDeviceService Device
		{
			get{ return m_device; }
			protected set{ m_device = value; }
		}
		public ISGLoggingService Logger
		{
			get{ return m_logger; }
			private set{ m_logger = value; }
		}

		public ISGSerializationService Serializer
		{
			get{ return m_serializer; }
			private set{ m_serializer = value; }
		}

		public ISGServerService Server
		{
			get{ return m_server; }
			private set{ m_server = value; }
		}

		public ISGAssetService Assets
		{
			get{ return m_assets; }
			protected set{ m_assets = value; }
		}

		public virtual ISGPlayer Player
		{
			get{ return m_player; }
			set{ m_player = value; }
		}
		ISGPlayer m_player;
		#endregion
		#region Build

		[JsonProperty("product_name"), HideInInspector] string m_productName;
		[JsonProperty("bundle_identifier"), HideInInspector] string m_bundleIdentifier;
		[JsonProperty("version"), HideInInspector] string m_version;
		[JsonProperty("build_number"), HideInInspector] int m_buildNumber;
		[JsonProperty("env", Order=int.MaxValue-3), HideInInspector] SGEnvironment m_environment;
		[JsonProperty("platform"), HideInInspector] SGClientPlatform m_platform;
		[JsonProperty("repository"), HideInInspector] string m_repository;
		[JsonProperty("fork"), HideInInspector] string m_fork;
		[JsonProperty("branch"), HideInInspector] string m_branch;

		public string ProductName
		{
			get{ return m_productName; }
			set{ m_productName=value;}
		}
		
		public string BundleIdentifier
		{
			get{ return m_bundleIdentifier; }
			set{ m_bundleIdentifier=value;}
		}
		
		public string Version
		{
			get{ return m_version; }
			set{ m_version=value;}
		}

		/// <summary>
		/// Removes the dots and parses the rest, so "1.2.3" gives 123 and "1.10.0" gives 1100; a
		/// null or non-numeric Version throws. Each read also logs the version.
		/// </summary>
		public int VersionCode
		{
			get
			{	
				Debug.Log("####### " + this.Version);
				return int.Parse(this.Version.Replace(".", string.Empty));
			}
		}

		public int BuildNumber
		{
			get{ return m_buildNumber; }
			set{ m_buildNumber=value;}
		}
		
		public SGClientBuildTarget BuildTarget
		{
			get { return SGClientBuildTarget.android; } // build tool always builds for Android now
		}
		
		public SGEnvironment Environment
		{
			get{ return m_environment; }
			set{ m_environment=value;}
		}

		public SGClientPlatform Platform
		{
			get{ return m_platform; }
			set{ m_platform=value;}
		}

		/// <summary>
		/// BuildTarget is fixed to android, so this always yields SGClientPlatform.android.
		/// </summary>
		public SGClientPlatform AssetPlatform
		{
			get{ return BuildTarget == SGClientBuildTarget.ios?SGClientPlatform.iOS:SGClientPlatform.android ; }
		}
		
		public string Repository
		{
			get{ return m_repository; }
			set{ m_repository=value;}
		}
		
		public string Fork
		{
			get{ return m_fork;}
			set{ m_fork=value;}
		}
		
		public string Branch
		{
			get{ return m_branch; }
			set{ m_branch=value;}
		}

		/// <summary>
		/// Reads VersionCode, so it throws under the same Version conditions.
		/// </summary>
		public string BranchBuildID
		{
			get{ return SGClientUtils.Instance.ComputeBranchBuildID(this.AssetPlatform, this.VersionCode, this.Fork, this.Branch); }
		}

		/// <summary>
		/// Seconds to wait after the last suspension ends before the system sleep setting is
		/// restored.
		/// </summary>
		[JsonProperty] 
		float ScreenSleepReturnDelay = 15f;

		/// <summary>
		/// Number of outstanding suspensions; kept at zero or above on both increment and
		/// decrement.
		/// </summary>
		int m_suspendDeviceSleepTimer = 0;
		/// <summary>
		/// Each true must be matched by a false. Sleep is disabled on the first true, and restoring
		/// is scheduled only on the false that takes the count from 1 to 0: true, true, false,
		/// false goes 1, 2, 1, 0 and schedules once.
		/// </summary>
		public bool SuspendDeviceSleepTimer
		{
            set
            {
                if (value)
                {
                    if (m_suspendDeviceSleepTimer == 0 && Screen.sleepTimeout != SleepTimeout.NeverSleep)
                    {
                        Logger.Log("Disabling Screen Sleeping!");
						Screen.sleepTimeout=SleepTimeout.NeverSleep;
						StopCoroutine(DelayedEnableOfSleepTimer());
                    }
					m_suspendDeviceSleepTimer = Mathf.Max(0,m_suspendDeviceSleepTimer+1);
                }
                else
                {
					if(m_suspendDeviceSleepTimer == 1 && Screen.sleepTimeout == SleepTimeout.NeverSleep)
					{
						StartCoroutine(DelayedEnableOfSleepTimer());
					}
					m_suspendDeviceSleepTimer = Mathf.Max(0,m_suspendDeviceSleepTimer-1);
                }
            }
        }
				
		IEnumerator DelayedEnableOfSleepTimer()
		{
			yield return new WaitForSeconds(ScreenSleepReturnDelay);

			// Checks again after the delay, so a new suspension made during the wait keeps the
			// screen awake.
			if(m_suspendDeviceSleepTimer != 0 || Screen.sleepTimeout == SleepTimeout.SystemSetting) yield break;

			Logger.Log("Enabling Screen Sleeping!");
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		bool disposed;
		protected bool Disposed
		{
			get{ return disposed; }
			private set{ disposed = value; }
		}
		
		public override void Dispose ()
		{
			Dispose (true);
			System.GC.SuppressFinalize (this);
		}
		
		/// <summary>
		/// The Disposed guard turns repeat calls into no-ops. Disposing removes all broadcaster
		/// receivers, disposes every registered service and clears the Device and Logger
		/// references.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(Disposed) return;
			
			if(disposing)
			{
				// dispose 
				RemoveAll ();
				
				ReleaseServiceProvider ();
				
				Device = null;
				Logger = null;
			}
			
			Disposed = true;
		}
		#endregion
		#region Event Broadcast

		/// <summary>
		/// Because it is nested in a generic class, this type is distinct for each C, so each
		/// client type gets its own broadcaster singleton.
		/// </summary>
		protected class SGClientEventBroadcaster : SGBroadcaster< SGClientEventBroadcaster > {}
		protected ISGBroadcaster Broadcaster {  get { return SGClientEventBroadcaster.Instance; } }
		
		public void Add<T> (UnityAction<T> receiver, uint priority = uint.MaxValue)
		{
			Broadcaster.Add< T > (receiver, priority);
		}
		
		public bool Broadcast (object args)
		{
			return Broadcaster.Broadcast (args);
		}
		
		public void Cancel(object args)
		{
			Broadcaster.Cancel (args);
		}
		
		public void Remove<T> (UnityAction<T> receiver)
		{
			Broadcaster.Remove< T >(receiver);
		}
		
		public void RemoveAll<T>()
		{
			Broadcaster.RemoveAll<T>();
		}
		
		public void RemoveAll()
		{
			Broadcaster.RemoveAll();
		}
		#endregion
		#region Services - Managed registery of services in the form of a ServiceProvider
		/// <summary>
		/// Order int.MinValue writes the concrete type name first when serializing; the setter
		/// discards any incoming value.
		/// </summary>
		[JsonProperty("$type", Order = int.MinValue)] [HideInInspector]
		string SerializeType
		{
			get{ return this.GetType().FullName; }
			set{ ; }
		}
		
		Dictionary<Type, ISGProvidableService> m_serviceLookup;
		/// <summary>
		/// Built lazily from RegisteredServices on first access and keyed by each service's runtime
		/// type, so Provides and Get find a configured service only when asked for its exact class.
		/// The same instance listed twice is tolerated; two distinct instances of one type throw
		/// SGException.
		/// </summary>
		Dictionary<Type, ISGProvidableService> ServiceLookup
		{
			get
			{
				if(m_serviceLookup == null)
				{
					m_serviceLookup = new Dictionary<Type, ISGProvidableService> ();
					foreach(ISGProvidableService service in RegisteredServices)
					{
						if(!m_serviceLookup.ContainsKey (service.GetType ()))
						{
							m_serviceLookup.Add(service.GetType (), service);
						}
						else if(m_serviceLookup[service.GetType()] != service)
						{
							throw new SGException("Two services of the same type cannot be registerered.  Please only register one service of type '" + service.GetType () + "'.");
						}
					}
				}
				return m_serviceLookup;
			}
			set{ m_serviceLookup = value; }
		}
		
		[JsonProperty("services", Order = int.MinValue+1)] [HideInInspector]
		List<ISGProvidableService> m_registeredService;
		List<ISGProvidableService> RegisteredServices
		{
			get
			{
				if(m_registeredService == null)
				{
					m_registeredService = new List<ISGProvidableService>();
				}
				return m_registeredService;
			}
			set{ m_registeredService = value; }
		}
		
		GameObject m_servicesGameObject;
		GameObject ServicesGameObject
		{
			get{ return m_servicesGameObject; }
			set{ m_servicesGameObject = value; }
		}
		
		/// <summary>
		/// Disposes every service, then nulls both collections so they are rebuilt empty on next
		/// access. The holder is found by name, so any scene object called "Services" is destroyed.
		/// </summary>
		void ReleaseServiceProvider()
		{
			foreach(ISGProvidableService service in RegisteredServices)
			{
				service.Dispose ();
			}
			ServiceLookup = null;
			RegisteredServices = null;
			
			GameObject servicesHolder = GameObject.Find("Services");
			if(servicesHolder != null)
			{

                Destroy(servicesHolder);
				ServicesGameObject = null;
			}
		}
		
		/// <summary>
		/// MonoBehaviour services become components on one shared "Services" GameObject that
		/// survives scene loads, and a component already present is reused. Other types are built
		/// through their parameterless constructor, which may be non-public. Each service gets a
		/// new Guid and a reference count of 1, and Initialize runs only when initialize is true.
		/// </summary>
		ISGService CreateService(Type t, bool initialize=true)
		{
			ISGProvidableService service = null;
			if(typeof (MonoBehaviour).IsAssignableFrom (t))
			{
				if(ServicesGameObject == null)
				{
					ServicesGameObject=new GameObject("Services");
					ServicesGameObject.isStatic=true;
					// Debug builds keep the holder visible in the hierarchy; other builds also
					// hide it.
					ServicesGameObject.hideFlags=Debug.isDebugBuild?HideFlags.DontSave:HideFlags.HideAndDontSave;
					DontDestroyOnLoad(ServicesGameObject);
				}

				service = ServicesGameObject.GetComponent(t) as ISGProvidableService;
				if(service == null)
				{
					SGSingleton<SGGlobals>.Instance.AllowAddMonoBehaviourService=true;
					service = ServicesGameObject.AddComponent(t) as ISGProvidableService;
				}
			}
			else
			{
				service = (ISGProvidableService)Activator.CreateInstance(t, true);
			}
			service.Id = Guid.NewGuid();
			if(initialize)
			{
				service.Initialize (this);
			}
			service.ReferenceCount=1;
			
			// Dictionary.Add throws ArgumentException if type t is already keyed, which is why
			// Register checks Provides first.
			ServiceLookup.Add(t, service);
			RegisteredServices.Add(service);
			
			return service;
		}

		/// <summary>
		/// Two passes: every service is initialized before any is started, so StartService can rely
		/// on the other services being initialized.
		/// </summary>
		protected virtual void InitializeConfiguredServices()
		{
			foreach(ISGProvidableService service in RegisteredServices)
			{
				service.Initialize(this);
			}
			foreach(ISGProvidableService service in RegisteredServices)
			{
				service.StartService();
			}
		}
		
		#region ServiceProvider Implementation
		/// <summary>
		/// Yields from the live list, so registering or unregistering during the enumeration throws
		/// InvalidOperationException.
		/// </summary>
		public IEnumerable<ISGService> Services
		{ 
			get
			{
				foreach(ISGService service in RegisteredServices) yield return service;
			}
		}
		
		/// <summary>
		/// Registering an existing type returns the same instance with its count raised: Register
		/// twice, then Unregister once, leaves the count at 1 and the service alive.
		/// </summary>
		public U Register<U>()
                where U:class, ISGProvidableService
		{
			// if the service has already been registered
			if(this.Provides <U>())
			{
				U service = this.Get<U>();
				service.ReferenceCount++;
				return service;
			}
			// else create it
			return (U)CreateService(typeof(U));
			
		}
		
		public bool Provides<U>()
			where U:ISGProvidableService
		{
			return ServiceLookup.ContainsKey(typeof(U));
		}
		
		public U Get<U>()
			where U:ISGProvidableService
		{
			return (U)ServiceLookup[typeof(U)];
		}
		
		public void Unregister<U>()
			where U:ISGProvidableService
		{
			if(this.Provides<U>())
			{
				ISGProvidableService service =(ISGProvidableService)this.Get<U>();
				service.ReferenceCount--;
				
				// The service is disposed only when the count reaches zero; unregistering an
				// unknown type does nothing.
				if(service.ReferenceCount <= 0)
				{
					ServiceLookup.Remove(typeof(U));
					RegisteredServices.Remove(service);
					service.Dispose();
				}
			}
		}
		#endregion

		#region Debugging

		string ServiceDebugWindowTabSelection
		{
			get{ return m_serviceDebugWindowTabSelection; }
			set{ m_serviceDebugWindowTabSelection = value; }
		}
		
		Vector2 ServiceDebugWindowTabScroll
		{
			get{ return m_serviceDebugWindowTabScroll; }
			set{ m_serviceDebugWindowTabScroll = value; }
		}
		
		string m_serviceDebugWindowTabSelection;
		Vector2 m_serviceDebugWindowTabScroll;
		
		/// <summary>
		/// Draws only in debug builds, and only when some registered service implements
		/// ISGServiceDebugWindow. GUILayout calls require this to run inside an OnGUI pass. The
		/// selected tab is remembered by its DebugWindowID, so the selection survives services
		/// being added or removed.
		/// </summary>
		public void OnServiceDebugGUI ()
		{
			if(!Debug.isDebugBuild) return;
			
			List<ISGServiceDebugWindow> tabs = new List<ISGServiceDebugWindow>();
			List<string> tabNames = new List<string>();
			foreach(ISGProvidableService service in RegisteredServices)
			{
				if(service is ISGServiceDebugWindow)
				{
					ISGServiceDebugWindow window = service as ISGServiceDebugWindow;
					tabs.Add(window);
					tabNames.Add(window.DebugWindowID);
				}
			}
			
			if(tabs.Count < 1) return;
			
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			
			ServiceDebugWindowTabScroll = GUILayout.BeginScrollView(ServiceDebugWindowTabScroll, GUILayout.MinHeight (48));
			int idx = tabNames.IndexOf(ServiceDebugWindowTabSelection);
			// IndexOf returns -1 for a name not present, and that falls back to the first tab.
			idx = idx < 0 || idx > tabNames.Count? 0 : idx;
			idx = GUILayout.SelectionGrid(idx, tabNames.ToArray(), tabNames.Count);
			ServiceDebugWindowTabSelection = tabNames[idx];
			
			ISGServiceDebugWindow tab = tabs[idx];
			
			GUILayout.EndScrollView();
			
			GUILayout.EndHorizontal();
			GUILayout.BeginVertical();
			
			tab.DebugWindowScroll = GUILayout.BeginScrollView(tab.DebugWindowScroll);
			tab.OnDebugWindow();
			GUILayout.EndScrollView();
			
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();
			
			
			GUILayout.EndVertical();
		}
		
		#endregion
		#endregion
	}
}
