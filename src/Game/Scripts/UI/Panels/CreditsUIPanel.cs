/*
 * Credits panel whose return button hides it and passes the start menu's Show to Hide as its
 * callback. The click listener is added in Awake, and every listener on the button is removed on
 * destroy.
 */
using Assets.ScriptsCore.UI;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Scripts.UI.Panels
{
	[UsedImplicitly]
	public class CreditsUIPanel : UIPanel
	{
		public Button ReturnButton;

		protected override void Awake()
		{
			base.Awake();
			ReturnButton.onClick.AddListener(CloseAndShowStartMenu);
		}
		private void CloseAndShowStartMenu()
		{
			StartMenuUIPanel panel = UIManager.GetPanel<StartMenuUIPanel>();
			Hide(panel.Show);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			ReturnButton.onClick.RemoveAllListeners();
		}
	}
}
