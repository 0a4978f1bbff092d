/*
 * Describes a batch of asset loads as serializable data. Each item names an asset, says whether to
 * load it, how many instances to create and whether to release it afterwards, and carries a
 * callback fired once per instance. Items come from the serialized list plus any added from code
 * through Add or AddRange, and Items yields both in that order.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client {
  public partial interface ISGAssetServiceLoadRequest : ISGAsyncRequest {
    void AddRange(ISGAssetServiceLoadRequestItem[] item);
  }

  public class SGAssetServiceLoadRequest : SGAsyncRequest, ISGAssetServiceLoadRequest {
    [Serializable]
    public class Item : ISGAssetServiceLoadRequestItem {
	    /// <summary>
	    /// UnityEvent&lt;GameObject, int&gt; is abstract, so this empty subclass gives both
	    /// constructors a concrete type to create.
	    /// </summary>
	    private class OnIstantiatedEvent : UnityEvent<GameObject, int> { }

	    [SerializeField]
	    private string m_name;
	    [SerializeField]
	    private bool m_load;
	    [SerializeField]
	    private int m_instantiateCount;
	    [SerializeField]
	    private bool m_autoRelease;
	    [SerializeField]
	    private UnityEvent<GameObject, int> m_onInstantiated;
	
	    /// <summary>
	    /// Defaults: load the asset, create one instance and release it after the request.
	    /// </summary>
	    protected Item() {
        OnInstantiated = new OnIstantiatedEvent();
			  AssetName = null;
		    Load = true;
		    InstantiateCount = 1;
		    Unload = true;
	    }

	    public Item(string assetName, bool load, int instantiateCount, bool autoRelease, UnityAction<GameObject, int> callback = null) {
        OnInstantiated = new OnIstantiatedEvent();
			  AssetName = assetName;
		    Load = load;
		    InstantiateCount = instantiateCount;
		    Unload = autoRelease;
            
		    // The callback is optional; without it the event has no listeners and instances are
		    // created without notification.
		    if(callback != null) OnInstantiated.AddListener(callback);
	    }

	    public string AssetName { get { return m_name; } set { m_name = value; } }

	    public bool Load { get { return m_load; } set { m_load = value; } }

	    public int InstantiateCount { get { return m_instantiateCount; } set { m_instantiateCount = value; } }

	    public bool Unload { get { return m_autoRelease; } set { m_autoRelease = value; } }

	    public UnityEvent<GameObject, int> OnInstantiated { 
		    get { return m_onInstantiated; }
        protected set { m_onInstantiated = value; }
	    }
    }
	
		[SerializeField]
		protected bool m_asynconous;
		[SerializeField]
		protected List<Item> m_items;

		/// <summary>
		/// Starts empty, so Add and AddRange work even when nothing was serialized.
		/// </summary>
		private List<ISGAssetServiceLoadRequestItem> m_addedItems = new List<ISGAssetServiceLoadRequestItem>();

		public bool Asyncronous { get { return m_asynconous; } }

		public virtual IEnumerable<ISGAssetServiceLoadRequestItem> Items {
			get {
				// m_items can be null when nothing was serialized, so it is skipped; code-added
				// items always follow the serialized ones.
				if(m_items != null) {foreach(var item in m_items) { yield return item; }}
				foreach(var item in AddedItems) { yield return item; }
			}
		}

		private List<ISGAssetServiceLoadRequestItem> AddedItems { get { return m_addedItems; } set { m_addedItems = value; } }

		public void Add(ISGAssetServiceLoadRequestItem item) { AddedItems.Add(item); }
		public void AddRange(ISGAssetServiceLoadRequestItem[] items) { AddedItems.AddRange(items); }
	}
}
