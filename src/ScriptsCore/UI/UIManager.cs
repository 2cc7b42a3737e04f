/*
 * Static registry of UI panels that sets each panel's canvas sorting order from its layer when the
 * panel registers, and finds panels by exact type; UIPanel adds itself in Awake and removes itself
 * in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.ScriptsCore.UI
{
	public static class UIManager
	{
		/// <summary>
		/// A layer's index here is its sorting order, from Hud 0 up to Error 4; a layer missing
		/// from the list gets -1.
		/// </summary>
		public static List<UILayer> UILayerOrder;
		private static readonly List<IUIPanel> RegisteredUIPanels;

		static UIManager()
		{
			UILayerOrder = new List<UILayer>
			                   {
			                       UILayer.Hud,
			                       UILayer.Panel,
			                       UILayer.Popup,
			                       UILayer.Loading,
			                       UILayer.Error
			                   };

			RegisteredUIPanels = new List<IUIPanel>();
		}

		public static void RegisterUIPanel(IUIPanel panel)
		{
			if (RegisteredUIPanels.Contains(panel))
			{
				return;
			}

			panel.SetSortingOrder(UILayerOrder.IndexOf(panel.IUIPanelLayer));
			RegisteredUIPanels.Add(panel);
		}

		public static void UnregisterUIPanel(IUIPanel panel)
		{
			if (!RegisteredUIPanels.Contains(panel))
			{
				return;
			}

			RegisteredUIPanels.Remove(panel);
		}

		public static T GetPanel<T>() where T : UIPanel
		{
			var type = typeof (T);

			for (var i = 0; i < RegisteredUIPanels.Count; i++)
			{
				// Matches the exact type, and the first registered match wins; a subclass is not
				// returned for its base type.
				if (RegisteredUIPanels[i].GetType() == type)
				{
					return (T) RegisteredUIPanels[i];
				}
			}

			throw new Exception(string.Format("Could not find UIPanel of type '{0}' in UIManager...", type));
		}
	}
}
