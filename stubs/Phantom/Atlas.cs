// Stand-in for the renderer: the texture atlas the asset maps draw their art from, and their loader; the art is blank and loads at once.
namespace RENNOTIA.Foundation
{
	using System;

	public class Atlas : ILoader
	{
		readonly MemoryManager m_memoryManager = new MemoryManager();

		public MemoryManager memoryManager
		{
			get { return m_memoryManager; }
		}

		public void Load(ILoadable loadable, Action doneLoadingAssetsCallBack)
		{
			loadable.Load();
			if (doneLoadingAssetsCallBack != null) { doneLoadingAssetsCallBack(); }
		}

		public void QueueUnload(ILoadable loadable)
		{
			loadable.Unload();
		}

		public void Update()
		{
		}

		public void Unload(ILoadable loadable)
		{
			loadable.Unload();
		}
	}
}
