/*
 * Payline renderer that fans each renderer call out to a list of components, after optionally
 * running the base renderer's own version. Draw drives components that draw over symbols, and
 * RenderPreSymbolsLayer drives those that draw under them. CreatePayline, Reset and
 * InitPostAssetVariables forward to the components in list order. The base renderer is built with
 * null textures, and SetUseBaseCalls(false) skips its Draw, RenderPreSymbolsLayer, CreatePayline
 * and Reset.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MTCorePaylineRenderManager : HydraPaylineRenderer
	{
		private PhantomArrayList<MTCoreIPaylineRenderComponent> pList_Components = new PhantomArrayList<MTCoreIPaylineRenderComponent>();
		protected bool bUseBaseCalls = true;
		
		public MTCorePaylineRenderManager () : base((PhantomTexture)null, (PhantomTexture)null)
		{
		}
		
		public void AddComponent (MTCoreIPaylineRenderComponent component)
		{
			// A component already in the list is ignored, so no component is driven twice per
			// call.
			if (pList_Components.Contains(component))
				return;

			pList_Components.Add(component);
		}

		public void RemoveComponent (MTCoreIPaylineRenderComponent component)
		{
			if (pList_Components.Contains(component))
				pList_Components.Remove(component);

			return;
		}
		
		public void RemoveComponentAtIndex (int i)
		{
			pList_Components.RemoveAt(i);
		}
		
		public int GetSize ()
		{
			return pList_Components.Size();
		}

		public PhantomArrayList<MTCoreIPaylineRenderComponent> GetComponentsOfType (System.Type componentType)
		{
			PhantomArrayList<MTCoreIPaylineRenderComponent> list = new PhantomArrayList<MTCoreIPaylineRenderComponent>();

			for (int i = 0; i < pList_Components.Size(); i++)
			{
				// IsAssignableFrom matches the type itself and any subclass or implementer. Asking
				// for MTCorePaylineRenderComponent_Graphic therefore returns both the
				// animated-sprite and the particle-system components.
				if (componentType.IsAssignableFrom(pList_Components.At(i).GetType()))
					list.Add(pList_Components.At(i));
			}

			return list;
		}

		public override void Draw ()
		{
			if (bUseBaseCalls)
				base.Draw();
			
			for (int i = 0; i < pList_Components.Size(); i++)
			{
				pList_Components.At(i).DrawOverSymbols();
			}
		}

		public override void RenderPreSymbolsLayer ()
		{
			if (bUseBaseCalls)
				base.RenderPreSymbolsLayer();

			for (int i = 0; i < pList_Components.Size(); i++)
			{
				pList_Components.At(i).DrawUnderSymbols();
			}
		}
		
		public override void CreatePayline (WinningLineInfo payline)
		{
			if (bUseBaseCalls)
				base.CreatePayline(payline);
			
			for (int i = 0; i < pList_Components.Size(); i++)
			{
				pList_Components.At(i).Create(payline);
			}
		}
		
		public override void Reset ()
		{
			if (bUseBaseCalls)
				base.Reset();
			
			for (int i = 0; i < pList_Components.Size(); i++)
			{
				pList_Components.At(i).Reset();
			}
		}
		
		public override void InitPostAssetVariables() 
		{
			// Unlike the other overrides, this base call runs whatever bUseBaseCalls holds.
			base.InitPostAssetVariables();
			
			for (int i = 0; i < pList_Components.Size(); i++)
			{
				pList_Components.At(i).Initalize();
			}
		}
		
		public void SetUseBaseCalls (bool useBaseCalls)
		{
			bUseBaseCalls = useBaseCalls;
		}
		
		public bool GetUseBaseCalls ()
		{
			return bUseBaseCalls;
		}
	}
}
