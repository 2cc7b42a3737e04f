/*
 * Steps through a conversation one line per continue click and types each line out letter by
 * letter. Set resets the side state, stores the completion callback, hands the conversation to a
 * NarrativeConversationController and then shows the first line. When the speaker changes, the
 * portrait flips between the left and right containers and that side's entrance effect plays. Once
 * no lines remain, the panel hides and passes the stored callback to Hide.
 */
using System;
using Assets.ScriptsCore.Effects;
using Assets.ScriptsCore.Story;
using Assets.ScriptsCore.UI;
using Assets.ScriptsCore.Utility;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Scripts.UI.Panels
{
	[UsedImplicitly]
	public class DialogueUIPanel : UIPanel
	{
		[Header("Input Elements")]
		public Button ContinueButton;

		[Space]
		[Header("Scene Hookup For Narrative Elements")]
		public TextMeshProUGUI DialogueText;
		public CanvasGroup LeftCharacterContainer;
		public CanvasGroup RightCharacterContainer;
		public Image LeftCharacterImage;
		public Image RightCharacterImage;

		public EffectSequenceController LeftImageEffectController;
		public EffectSequenceController RightImageEffectController;

		/// <summary>
		/// Handed to Hide when the conversation runs out; null is allowed by Set.
		/// </summary>
		private Action OnNarrativeReadComplete;
		private readonly NarrativeConversationController controller = new NarrativeConversationController();
		/// <summary>
		/// Starts true so Update does nothing before a line has been set.
		/// </summary>
		private bool allLettersAreShowing = true;
		/// <summary>
		/// Which portrait container is visible. Reset sets it to left for each new conversation,
		/// and each speaker change flips it.
		/// </summary>
		private bool showOnLeftSide;

		/// <summary>
		/// Seconds between revealed characters, so a 30-character line takes about 0.9 s, though at
		/// most one character appears per frame.
		/// </summary>
		private const float TimeBetweenLetters = .03f;
		private float currentTimeWaitingForNextLetter;

		protected override void Awake()
		{
			base.Awake();
			ContinueButton.onClick.AddListener(OnContinueButtonClick);
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			ContinueButton.onClick.RemoveAllListeners();
		}

		/// <summary>
		/// Sets the narrative conversation and shows this UI
		/// </summary>
		/// <param name="conversation"></param>
		/// <param name="onNarrativeReadComplete"></param>
		public static void Show(NarrativeConversation conversation, Action onNarrativeReadComplete = null)
		{
			DialogueUIPanel panel = UIManager.GetPanel<DialogueUIPanel>();
			// If the conversation is empty or already read, Set ends up calling Hide right after
			// this Show.
			panel.Show();
			panel.Set(conversation, onNarrativeReadComplete);
		}

		/// <summary>
		/// Sets the narrative conversation to be showing on the UI
		/// </summary>
		/// <param name="convo"></param>
		/// <param name="onNarrativeReadComplete"></param>
		public void Set(INarrativeConversation convo, Action onNarrativeReadComplete = null)
		{
			// Runs before the controller gets the new conversation, so side state does not carry
			// over from the last one.
			Reset();

			OnNarrativeReadComplete = onNarrativeReadComplete;
			controller.SetConversation(convo);
			SetNarrative();
		}

		private void Reset()
		{
			showOnLeftSide = true;
		}

		private void OnContinueButtonClick()
		{
			SetNarrative();
		}

		private void SetNarrative()
		{
			// If it's read, then we're done no need to do
			// all this other junk
			if (!controller.HasConversation() || controller.IsRead())
			{
				DispatchNarrativeComplete();
				return;
			}

			// Get our next record of narrative
			INarrativeLine narrativeLine = controller.ReadLine();
			// The full text is assigned at once; HideNarrativeText below makes it invisible so
			// Update can reveal it.
			DialogueText.text = narrativeLine.GetText();

			bool hasSpeakerChanged = controller.HasSpeakerChanged(narrativeLine);
			bool isFirstSpeaker = controller.IsFirstSpeaker(narrativeLine);

			HideNarrativeText();
			// Flips only on a speaker change. For example, on the left a change moves to the
			// right, and a following line by the same speaker stays on the right.
			showOnLeftSide = hasSpeakerChanged ? !showOnLeftSide : showOnLeftSide;

			// An entrance also plays when IsFirstSpeaker reports true, even if no change was
			// reported.
			if (hasSpeakerChanged || isFirstSpeaker)
			{
				AnimateSpeakerEntrance();
			}

			// Exactly one container is visible, set by alpha while both objects stay active.
			LeftCharacterContainer.alpha = showOnLeftSide ? 1 : 0;
			RightCharacterContainer.alpha = showOnLeftSide ? 0 : 1;
		}

		private void AnimateSpeakerEntrance()
		{
			if (showOnLeftSide)
			{
				LeftImageEffectController.PlayEffectSequence(null);
			}
			else
			{
				RightImageEffectController.PlayEffectSequence(null);
			}
		}

		private void DispatchNarrativeComplete()
		{
			// Completion is reported through the panel's hide, using the callback stored by Set.
			Hide(OnNarrativeReadComplete);
		}

		/// <summary>
		/// Adds frame time and reveals one more character each time the wait reaches
		/// TimeBetweenLetters. Any leftover time is dropped when the counter resets to 0.
		/// </summary>
		private void Update()
		{
			if (allLettersAreShowing)	
			{
				return;
			}

			currentTimeWaitingForNextLetter += Time.deltaTime;
			if (currentTimeWaitingForNextLetter < TimeBetweenLetters)	
			{
				return;	
			}

			currentTimeWaitingForNextLetter = 0;
			AnimateNarrativeText();
		}

		private void HideNarrativeText()
		{
			allLettersAreShowing = false;
			// The wait timer is not reset here, so after a click mid-line the first letter may
			// appear sooner than TimeBetweenLetters.
			DialogueText.maxVisibleCharacters = 0;
		}

		private void AnimateNarrativeText()
		{
			DialogueText.maxVisibleCharacters++;
			// Compares against the raw string length; for example, a 7-character line finishes on
			// the seventh reveal.
			if (DialogueText.text.Length == DialogueText.maxVisibleCharacters)	
			{
				allLettersAreShowing = true;
			}
		}
	}
}
