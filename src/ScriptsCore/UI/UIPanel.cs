/*
 * Shows and hides a panel's Canvas, optionally through effect sequences, and reports each stage
 * through optional actions. Awake puts the panel straight into the hidden state and registers it
 * with UIManager, and OnDestroy unregisters it. Show enables the canvas before its effect plays,
 * while Hide plays its effect first and disables the canvas only when that effect completes; each
 * stops the other's running sequence.
 */
using System;
using Assets.ScriptsCore.Effects;
using Assets.ScriptsCore.UnityInspector;
using DG.Tweening;
using UnityEngine;

namespace Assets.ScriptsCore.UI
{
	[RequireComponent(typeof(Canvas))]
	public class UIPanel : MonoBehaviour, IUIPanel
	{
		[Header("UIPanel References")]
		[AutoFind(typeof(Canvas), false)]
		public Canvas Canvas;

		[AutoFind(typeof(CanvasGroup), false)]
		public CanvasGroup CanvasGroup;

		public EffectSequenceController OnShowEffectSequenceController;
		public EffectSequenceController OnHideEffectSequenceController;

		public Action OnShowStart;
		public Action OnShowComplete;
		public Action OnHideStart;

		public UILayer UIPanelUILayer;
		public bool IsInteractable;

		protected UIPanel PreviousUIPanel;

		public UILayer IUIPanelLayer { get { return UIPanelUILayer; } }

		[SerializeField]
		public bool IsVisible { get; private set; }

		protected virtual void Awake()
		{
			// Applies the hidden end state directly, without effects or OnHideStart, so each panel
			// starts hidden.
			HideComplete(null);

			UIManager.RegisterUIPanel(this);
		}

		protected virtual void OnDestroy()
		{
			UIManager.UnregisterUIPanel(this);
		}

		public void Hide()
		{
			Hide(null);
		}

		public virtual void Hide(Action onComplete)
		{
			// Interrupts a running show effect, so a hide issued partway through a show takes
			// over.
			if (OnShowEffectSequenceController != null)
			{
				OnShowEffectSequenceController.StopEffectSequence(false);
			}

			DispatchOnHideStart();

			if (OnHideEffectSequenceController == null)
			{
				HideComplete(onComplete);
			}
			else
			{
				OnHideEffectSequenceController.PlayEffectSequence(() => HideComplete(onComplete));
			}
		}

		private void HideComplete(Action onComplete)
		{
			CanvasGroup.interactable = false;
			CanvasGroup.blocksRaycasts = false;

			Canvas.enabled = false;

			IsVisible = false;

			if (PreviousUIPanel != null)
			{
				// If set, that panel is shown again once this one finishes hiding.
				PreviousUIPanel.Show();
			}

			if (onComplete != null)
			{
				onComplete();
			}
		}

		public void SetSortingOrder(int sortingOrder)
		{
			Canvas.sortingOrder = sortingOrder;
		}

		public virtual void Show()
		{
			Show(null, null);
		}

		public virtual void Show(IUIPanel breadcrumb, Action onComplete = null)
		{
			if (IsInteractable)
			{
				CanvasGroup.interactable = true;
			}

			// Raycasts are blocked even when IsInteractable is false, so a non-interactive panel
			// still catches clicks over its area.
			CanvasGroup.blocksRaycasts = true;

			Canvas.enabled = true;

			IsVisible = true;

			DispatchOnShowStart();

			if (OnHideEffectSequenceController != null)
			{
				OnHideEffectSequenceController.StopEffectSequence(false);
			}

			if (OnShowEffectSequenceController == null)
			{
				ShowComplete(breadcrumb, onComplete);
			}
			else
			{
				OnShowEffectSequenceController.PlayEffectSequence(() => ShowComplete(breadcrumb, onComplete));
			}
		}

		private void DispatchOnShowStart()
		{
			DispatchAction(OnShowStart);
		}

		private void DispatchOnShowComplete()
		{
			DispatchAction(OnShowComplete);
		}

		protected void DispatchOnHideStart()
		{
			DispatchAction(OnHideStart);
		}

		private void DispatchAction(Action action)
		{
			if (action != null)
			{
				action();
			}
		}

		private void ShowComplete(IUIPanel breadcrumb, Action onComplete = null)
		{
			DispatchOnShowComplete();

			if (onComplete != null)
			{
				onComplete();
			}
		}
	}
}
