// The stand-in's own face to the player and the tests (not Unity's API): scenes, frames, input,
// clicks, the picture as text, and a reset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// The log lines kept since the last Reset.
        /// </summary>
        public static IReadOnlyList<string> Log
        {
            get
            {
                lock (Debug.Lines)
                {
                    return Debug.Lines.ToList();
                }
            }
        }

        /// <summary>
        /// Registers a scene; buildIndex -1 is a scene outside the build list.
        /// </summary>
        public static void AddScene(string name, int buildIndex, Action build)
        {
            World.SceneList.Add(new SceneEntry { Name = name, BuildIndex = buildIndex, Build = build });
        }

        public static void Frame()
        {
            World.Frame();
        }

        public static void Frames(int count)
        {
            for (var i = 0; i < count; i++)
            {
                World.Frame();
            }
        }

        public static void Key(KeyCode key, bool down)
        {
            if (down)
            {
                Input.Held.Add(key);
            }
            else
            {
                Input.Held.Remove(key);
            }
        }

        public static void MoveMouse(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
        }

        /// <summary>
        /// The scroll is seen in the next frame only.
        /// </summary>
        public static void Scroll(float dy)
        {
            Input.PendingScroll += dy;
        }

        /// <summary>
        /// Clicks the Button or Toggle of that name as a user could: active, under an enabled Canvas,
        /// every CanvasGroup above it interactable. False, and says so, when nothing could be clicked.
        /// </summary>
        public static bool Click(string name)
        {
            foreach (var go in AllObjects().Where(g => g.name == name && g.activeInHierarchy))
            {
                var selectable = go.GetComponent<Selectable>();
                if (selectable == null || !selectable.enabled || !selectable.interactable || !Clickable(go.transform))
                {
                    continue;
                }

                if (selectable is Button button)
                {
                    button.onClick.Invoke();
                    return true;
                }

                if (selectable is Toggle toggle)
                {
                    toggle.Click();
                    return true;
                }
            }

            Console.WriteLine("Nothing could be clicked: " + name);
            return false;
        }

        private static bool Clickable(Transform target)
        {
            Canvas canvas = null;
            for (var t = target; t != null; t = t.parent)
            {
                var group = t.gameObject.GetComponent<CanvasGroup>();
                if (group != null && !group.interactable)
                {
                    return false;
                }

                canvas = canvas ?? t.gameObject.GetComponent<Canvas>();
            }

            return canvas != null && canvas.enabled;
        }

        private static IEnumerable<SceneData> Scenes()
        {
            return World.DontDestroyScene == null ? World.LoadedScenes.ToList() : World.LoadedScenes.Append(World.DontDestroyScene).ToList();
        }

        private static IEnumerable<GameObject> AllObjects()
        {
            return Scenes().SelectMany(s => s.Roots.ToList()).SelectMany(r => World.Subtree(r.transform)).Select(t => t.gameObject);
        }

        /// <summary>
        /// The picture as text: per loaded scene each active object under its parent with its position
        /// and what its components show; a hidden canvas's subtree is left out; then the sounds playing.
        /// </summary>
        public static string Render()
        {
            var text = new StringBuilder();
            foreach (var scene in Scenes())
            {
                text.AppendLine("Scene " + scene.Name);
                foreach (var root in scene.Roots.ToList())
                {
                    Render(root, 1, text);
                }
            }

            text.AppendLine("Sound: " + string.Join(", ", AkSoundEngine.Playing));
            return text.ToString();
        }

        private static void Render(GameObject go, int depth, StringBuilder text)
        {
            if (!go.activeSelf || go.destroyed)
            {
                return;
            }

            var shows = go.components.Where(c => !c.destroyed).Select(c => c is TMPro.TextMeshProUGUI tmp ? "text \"" + tmp.Displayed + "\"" : c.Describe()).Where(s => s != null);
            text.Append(new string(' ', depth * 2)).Append(go.name).Append(' ').Append(go.transform.position);
            foreach (var show in shows)
            {
                text.Append(" [").Append(show).Append(']');
            }

            text.AppendLine();
            var canvas = go.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled)
            {
                return;
            }

            foreach (var child in go.transform.children.ToList())
            {
                Render(child.gameObject, depth + 1, text);
            }
        }

        /// <summary>
        /// Destroys everything and forgets scenes, time, input, sounds, tweens and logs.
        /// </summary>
        public static void Reset()
        {
            World.Reset();
            PhysicsWorld.Reset();
            DG.Tweening.DOTween.Reset();
            AkSoundEngine.Reset();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            lock (Debug.Lines)
            {
                Debug.Lines.Clear();
            }
        }
    }
}
