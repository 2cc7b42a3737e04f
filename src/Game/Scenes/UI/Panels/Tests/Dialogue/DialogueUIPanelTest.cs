/*
 * Pressing Space while the dialogue panel is hidden loads a fixed four-line, two-speaker
 * conversation into it and shows it. A log line is written when reading finishes. The panel is
 * fetched once in Start, so UIManager must already know it by then.
 */
using Assets.Game.Scripts.UI.Panels;
using Assets.ScriptsCore.Story;
using Assets.ScriptsCore.UI;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Game.Scenes.UI.Panels.Tests.Dialogue
{
	[UsedImplicitly]
	public class DialogueUIPanelTest : MonoBehaviour
	{
		private DialogueUIPanel panel;

		private readonly NarrativeConversation convo = new NarrativeConversation()
		{ 
			Lines = new NarrativeLine[]
			{
				new NarrativeLine() { Speaker = "Foo", Text = "Anything" },
				new NarrativeLine() { Speaker = "Bar", Text = "can"},
				new NarrativeLine() { Speaker = "Foo", Text = "happen,"},
				new NarrativeLine() { Speaker = "Bar", Text = "anything"},
			}
		};
		

		private void Start()
		{
			panel = UIManager.GetPanel<DialogueUIPanel>();
		}

		private void Update()
		{
			// The visibility check stops a second press from restarting the conversation mid-read.
			if (Input.GetKeyUp(KeyCode.Space) && !panel.IsVisible)
			{
				panel.Set(convo, OnDialogueReadComplete);
				panel.Show();
			}
		}

		private static void OnDialogueReadComplete()
		{
			Debug.Log("Narrative has completed!");
		}
	}
}
