// Stand-in for the Unity engine's player loop: scenes, messages, coroutines, copies and the
// frame, as the Unity documentation describes them. Internal; Host is its face.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        public string Name;
        public bool Loaded = true;
        public readonly List<GameObject> Roots = new List<GameObject>();
    }

    internal sealed class SceneEntry
    {
        public string Name;
        public int BuildIndex;
        public Action Build;
    }

    internal sealed class SceneRequest
    {
        public SceneEntry Entry;
        public bool Additive;
        public AsyncOperation Operation;
    }

    internal static class World
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 s of game time here, unlike Unity, which measures each
        /// frame's real duration, so deltaTime varies there.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        public static readonly List<SceneEntry> SceneList = new List<SceneEntry>();
        public static readonly List<SceneData> LoadedScenes = new List<SceneData>();
        public static readonly List<Component> Components = new List<Component>();
        public static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        public static readonly List<Object> PendingDestroys = new List<Object>();
        public static readonly List<SceneRequest> PendingLoads = new List<SceneRequest>();
        public static SceneData DontDestroyScene;
        public static SceneData ActiveScene;
        public static SceneData BuildingScene;
        public static int DeferWake;

        private static readonly Dictionary<(Type, string), MethodInfo> MessageCache = new Dictionary<(Type, string), MethodInfo>();

        public static void Reset()
        {
            foreach (var scene in LoadedScenes.ToList())
            {
                UnloadScene(scene);
            }

            if (DontDestroyScene != null)
            {
                UnloadScene(DontDestroyScene);
            }

            SceneList.Clear();
            LoadedScenes.Clear();
            Components.Clear();
            Coroutines.Clear();
            PendingDestroys.Clear();
            PendingLoads.Clear();
            DontDestroyScene = null;
            ActiveScene = null;
            BuildingScene = null;
            DeferWake = 0;
        }

        /// <summary>
        /// Objects made while a scene is built or woken go into it, later ones into the active scene.
        /// </summary>
        public static void AddRoot(GameObject go)
        {
            var scene = BuildingScene ?? ActiveScene;
            if (scene == null)
            {
                scene = new SceneData { Name = "Untitled" };
                LoadedScenes.Add(scene);
                ActiveScene = scene;
            }

            go.sceneData = scene;
            scene.Roots.Add(go);
        }

        public static Component Attach(GameObject go, Type type)
        {
            var component = (Component) Activator.CreateInstance(type, true);
            component.gameObject = go;
            go.components.Add(component);
            Components.Add(component);
            return component;
        }

        public static bool IsSerialized(FieldInfo field)
        {
            return !field.IsStatic && !field.IsNotSerialized && !field.IsInitOnly
                   && (field.IsPublic || field.IsDefined(typeof(SerializeField), true));
        }

        /// <summary>
        /// Fills null serialized fields as Unity's serializer does; Unity objects stay null.
        /// </summary>
        public static void FillSerializedFields(object target)
        {
            for (var type = target.GetType(); type != null && type.Assembly != typeof(World).Assembly; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(field) || field.GetValue(target) != null)
                    {
                        continue;
                    }

                    var fieldType = field.FieldType;
                    if (fieldType == typeof(string))
                    {
                        field.SetValue(target, "");
                    }
                    else if (fieldType.IsArray)
                    {
                        field.SetValue(target, Array.CreateInstance(fieldType.GetElementType(), 0));
                    }
                    else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        field.SetValue(target, Activator.CreateInstance(fieldType));
                    }
                    else if (IsCopiedByValue(fieldType) && !fieldType.IsAbstract && fieldType.GetConstructor(Type.EmptyTypes) != null)
                    {
                        field.SetValue(target, Activator.CreateInstance(fieldType));
                    }
                }
            }
        }

        private static bool IsCopiedByValue(Type type)
        {
            return type.IsClass && type.IsSerializable && !typeof(Object).IsAssignableFrom(type)
                   && !typeof(Delegate).IsAssignableFrom(type) && type.Namespace != null && !type.Namespace.StartsWith("System");
        }

        /// <summary>
        /// Awake once when first active, then OnEnable and OnDisable as the behaviour goes live or not.
        /// </summary>
        public static void Refresh(Component component)
        {
            var behaviour = component as Behaviour;
            if (behaviour == null || DeferWake > 0 || behaviour.destroyed)
            {
                return;
            }

            var active = behaviour.gameObject.activeInHierarchy;
            if (active && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }

            var live = active && behaviour.enabledField && behaviour.awoken && !behaviour.destroyed;
            if (live && !behaviour.live)
            {
                behaviour.live = true;
                Send(behaviour, "OnEnable");
            }
            else if (!live && behaviour.live)
            {
                behaviour.live = false;
                Send(behaviour, "OnDisable");
            }

            if (!behaviour.gameObject.activeInHierarchy && behaviour is MonoBehaviour mono)
            {
                StopCoroutines(mono);
            }
        }

        public static void RefreshTree(Transform root)
        {
            foreach (var component in Subtree(root).SelectMany(t => t.gameObject.components.ToList()))
            {
                Refresh(component);
            }
        }

        public static IEnumerable<Transform> Subtree(Transform root)
        {
            yield return root;
            foreach (var child in root.children.ToList())
            {
                foreach (var t in Subtree(child))
                {
                    yield return t;
                }
            }
        }

        /// <summary>
        /// Calls a message looked up by name on the class or its nearest base that declares one; an
        /// exception is logged as an error.
        /// </summary>
        public static void Send(Component component, string message, object argument = null)
        {
            var type = component.GetType();
            var key = (type, message + (argument == null ? "" : "1"));
            if (!MessageCache.TryGetValue(key, out var method))
            {
                var count = argument == null ? 0 : 1;
                for (var t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                              .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == count);
                }

                MessageCache[key] = method;
            }

            if (method == null)
            {
                return;
            }

            try
            {
                method.Invoke(component, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown from a message as an exception entry; here it
                // becomes an error line that keeps only the first stack line.
                LogException(e.InnerException);
            }
        }

        public static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        public static IEnumerable<Behaviour> LiveBehaviours()
        {
            return Components.OfType<Behaviour>().Where(b => b.live && b.started && !b.destroyed).ToList();
        }

        public static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            Coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        public static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var coroutine in Coroutines)
            {
                if (coroutine.owner == owner)
                {
                    coroutine.done = true;
                }
            }
        }

        private static void Step(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    coroutine.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                coroutine.done = true;
                LogException(e);
                return;
            }

            coroutine.wait = coroutine.routine.Current;
            coroutine.yieldFrame = Time.frameCount;
            if (coroutine.wait is WaitForSeconds wait)
            {
                coroutine.resumeTime = Time.time + wait.seconds;
            }
        }

        public static void StepCoroutines()
        {
            foreach (var coroutine in Coroutines.ToList())
            {
                if (coroutine.done)
                {
                    continue;
                }

                // Any other yielded value resumes on the next frame here, including a yielded
                // Coroutine, which in Unity waits until that routine ends.
                var ready = coroutine.wait is WaitForSeconds ? Time.time >= coroutine.resumeTime
                            : coroutine.wait is AsyncOperation operation ? operation.isDone
                            : Time.frameCount > coroutine.yieldFrame;
                if (ready)
                {
                    Step(coroutine);
                }
            }

            Coroutines.RemoveAll(c => c.done);
        }

        /// <summary>
        /// Copies the whole GameObject: references into the copied hierarchy point at their copies,
        /// [Serializable] classes are copied by value, other references are shared.
        /// </summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            var source = original is Component c ? c.gameObject : (GameObject) original;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var first = Components.Count;

            DeferWake++;
            try
            {
                var copy = CopyTree(source, parent, map);
                copy.name = source.name + "(Clone)";
                if (parent == null)
                {
                    copy.transform.localPosition = source.transform.position;
                    copy.transform.localRotation = source.transform.rotation;
                }

                foreach (var pair in map.ToList())
                {
                    if (pair.Key is Component from && !(from is Transform))
                    {
                        CopyFields(from, pair.Value, map);
                    }
                }
            }
            finally
            {
                DeferWake--;
            }

            WakeFrom(first);
            return (Object) map[original];
        }

        public static void WakeFrom(int first)
        {
            if (DeferWake > 0)
            {
                return;
            }

            foreach (var component in Components.Skip(first).ToList())
            {
                Refresh(component);
            }
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { layer = source.layer };
            copy.activeSelfField = source.activeSelfField;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }

            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (var component in source.components)
            {
                if (!(component is Transform))
                {
                    map[component] = Attach(copy, component.GetType());
                }
            }

            foreach (var child in source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }

            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            if (from is Behaviour behaviour)
            {
                ((Behaviour) to).enabledField = behaviour.enabledField;
            }

            for (var type = from.GetType(); type != null && type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component) && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // The stand-in's own runtime state is not copied.
                    if (!(field.IsNotSerialized && type.Assembly == typeof(World).Assembly))
                    {
                        field.SetValue(to, Map(field.GetValue(from), map));
                    }
                }
            }
        }

        private static object Map(object value, Dictionary<object, object> map)
        {
            if (value == null || value is Object || value is string || value.GetType().IsValueType)
            {
                return value != null && map.TryGetValue(value, out var mapped) ? mapped : value;
            }

            if (map.TryGetValue(value, out var known))
            {
                return known;
            }

            var type = value.GetType();
            if (value is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                map[value] = copy;
                for (var i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Map(array.GetValue(i), map), i);
                }

                return copy;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList) Activator.CreateInstance(type);
                map[value] = list;
                foreach (var item in (IList) value)
                {
                    list.Add(Map(item, map));
                }

                return list;
            }

            if (IsCopiedByValue(type))
            {
                // Built as the serializer builds it, so fields it does not save keep their initial values.
                var copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type);
                map[value] = copy;
                CopyFields(value, copy, map);
                return copy;
            }

            return value;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target is Component c ? c.gameObject : target as GameObject;
            if (go == null || go.transform.parentField != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects.");
                return;
            }

            if (DontDestroyScene == null)
            {
                DontDestroyScene = new SceneData { Name = "DontDestroyOnLoad" };
            }

            go.sceneData.Roots.Remove(go);
            go.sceneData = DontDestroyScene;
            DontDestroyScene.Roots.Add(go);
        }

        /// <summary>
        /// OnDisable then OnDestroy for what was woken, and the object becomes null.
        /// </summary>
        public static void DestroyNow(Object target)
        {
            if (target.destroyed)
            {
                return;
            }

            if (target is Component component && !(component is Transform))
            {
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
                return;
            }

            var go = target is Transform t ? t.gameObject : (GameObject) target;
            var tree = Subtree(go.transform).ToList();
            foreach (var node in tree)
            {
                foreach (var c in node.gameObject.components.ToList())
                {
                    if (c is Behaviour b && b.live)
                    {
                        b.live = false;
                        Send(b, "OnDisable");
                    }
                }
            }

            foreach (var node in tree)
            {
                foreach (var c in node.gameObject.components.ToList())
                {
                    DestroyComponent(c);
                }

                node.gameObject.destroyed = true;
            }

            if (go.transform.parentField != null)
            {
                go.transform.parentField.children.Remove(go.transform);
            }
            else if (go.sceneData != null)
            {
                go.sceneData.Roots.Remove(go);
            }
        }

        private static void DestroyComponent(Component component)
        {
            if (component is Behaviour b)
            {
                if (b.live)
                {
                    b.live = false;
                    Send(b, "OnDisable");
                }

                if (b.awoken)
                {
                    Send(b, "OnDestroy");
                }
            }

            if (component is MonoBehaviour mono)
            {
                StopCoroutines(mono);
            }

            component.destroyed = true;
        }

        private static void UnloadScene(SceneData scene)
        {
            foreach (var root in scene.Roots.ToList())
            {
                DestroyNow(root);
            }

            scene.Loaded = false;
            LoadedScenes.Remove(scene);
        }

        public static SceneEntry FindScene(string name, int buildIndex)
        {
            var entry = SceneList.FirstOrDefault(s => name != null ? s.Name == name : (buildIndex >= 0 && s.BuildIndex == buildIndex));
            if (entry == null)
            {
                Debug.LogError(name != null
                    ? "Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"
                    : "Cannot load scene: Invalid scene index " + buildIndex);
            }

            return entry;
        }

        /// <summary>
        /// Single unloads every loaded scene but the DontDestroyOnLoad one; the scene's objects wake
        /// after its builder returns, in creation order.
        /// </summary>
        public static void LoadNow(SceneRequest request)
        {
            if (!request.Additive)
            {
                foreach (var scene in LoadedScenes.ToList())
                {
                    UnloadScene(scene);
                }
            }

            var data = new SceneData { Name = request.Entry.Name };
            LoadedScenes.Add(data);
            if (!request.Additive)
            {
                ActiveScene = data;
            }

            var previous = BuildingScene;
            BuildingScene = data;
            var first = Components.Count;
            try
            {
                DeferWake++;
                try
                {
                    request.Entry.Build();
                }
                catch (Exception e)
                {
                    LogException(e);
                }
                finally
                {
                    DeferWake--;
                }

                WakeFrom(first);
            }
            finally
            {
                BuildingScene = previous;
            }

            if (request.Operation != null)
            {
                request.Operation.isDone = true;
            }
        }

        /// <summary>
        /// One frame: Start for new behaviours, fixed steps (FixedUpdate, then physics), Update,
        /// coroutines, then destroys and scene loads.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            Input.BeginFrame();
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            var frameTime = Time.time;

            foreach (var behaviour in Components.OfType<Behaviour>().ToList())
            {
                if (behaviour.live && !behaviour.started && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }

            while (Time.fixedTime + Time.fixedDeltaTime <= frameTime + 1e-5f && Time.fixedDeltaTime > 0)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.time = Time.fixedTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var behaviour in LiveBehaviours())
                {
                    if (behaviour.live)
                    {
                        Send(behaviour, "FixedUpdate");
                    }
                }

                PhysicsWorld.Step();
            }

            Time.time = frameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            // No LateUpdate is sent here, unlike Unity, which calls it on live behaviours after
            // every Update.
            foreach (var behaviour in LiveBehaviours())
            {
                if (behaviour.live)
                {
                    Send(behaviour, "Update");
                }
            }

            StepCoroutines();

            foreach (var target in PendingDestroys.ToList())
            {
                DestroyNow(target);
            }

            PendingDestroys.Clear();
            foreach (var request in PendingLoads.ToList())
            {
                PendingLoads.Remove(request);
                LoadNow(request);
            }

            Components.RemoveAll(c => c.destroyed);
            Input.EndFrame();
        }
    }
}
