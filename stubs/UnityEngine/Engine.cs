// Plain stand-in for the Unity engine: the player loop. It keeps the objects, sends the scripts'
// messages, runs one frame at a time and loads scenes; the host calls RunFrame and Reset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneToLoad;

        /// <summary>Not in Unity: forgets every object, input, setting and listener, for a fresh start.</summary>
        public static void Reset()
        {
            objects.Clear();
            kept.Clear();
            started.Clear();
            toDestroy.Clear();
            sceneToLoad = null;
            Input.Reset();
            Physics2D.Reset();
            Application.Reset();
            SceneManager.Reset();
        }

        internal static void Register(GameObject gameObject) { objects.Add(gameObject); }

        /// <summary>
        /// One frame: Start for scripts not yet started, FixedUpdate, one physics step, Update, the
        /// frame's Destroys, then a requested scene load; last, this frame's key presses end.
        /// </summary>
        public static void RunFrame()
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (!started.Contains(script) && Live(script))
                {
                    started.Add(script);
                    Call(script, "Start", null);
                }
            }
            // FixedUpdate and the physics step run exactly once per frame here. Unity runs them as
            // often as elapsed time needs, which may be not at all or several times.
            foreach (MonoBehaviour script in Scripts())
            {
                if (started.Contains(script) && Live(script))
                {
                    Call(script, "FixedUpdate", null);
                }
            }
            foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                // Bodies only move by velocity times the fixed step, with no gravity, drag or
                // collision. Under Unity's 2D physics, a body with the default gravity scale
                // falls.
                body.transform.position += (Vector3)(body.velocity * FixedStep);
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (started.Contains(script) && Live(script))
                {
                    Call(script, "Update", null);
                }
            }
            // Unity also calls LateUpdate after Update, but this frame has no such pass.
            foreach (GameObject gameObject in toDestroy.ToList())
            {
                DestroyNow(gameObject);
            }
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                string sceneName = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject gameObject in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList())
                {
                    DestroyNow(gameObject);
                }
                SceneManager.Loaded(sceneName);
            }
            Input.EndFrame();
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(Behaviour script) { return script.enabled && script.gameObject.activeInHierarchy; }

        /// <summary>Calls a message by name whatever its access; an exception becomes one logged line.</summary>
        static bool Call(Component script, string methodName, object value)
        {
            MethodInfo method = Method(script.GetType(), methodName);
            if (method == null)
            {
                return false;
            }
            ParameterInfo[] parameters = method.GetParameters();
            try
            {
                object[] arguments = null;
                if (parameters.Length == 1)
                {
                    Type type = parameters[0].ParameterType;
                    arguments = new[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
                }
                method.Invoke(script, arguments);
            }
            catch (TargetInvocationException e)
            {
                Application.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message, LogType.Exception);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException)
            {
                Application.Log("Failed to call " + methodName + " of " + script.GetType().Name + ": " + e.Message, LogType.Error);
            }
            return true;
        }

        static MethodInfo Method(Type type, string methodName)
        {
            if (!methods.TryGetValue((type, methodName), out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                }
                methods[(type, methodName)] = found;
            }
            return found;
        }

        /// <summary>Sends a message to every enabled script of an active object; false when none has it.</summary>
        internal static bool Send(GameObject gameObject, string methodName, object value)
        {
            bool received = false;
            if (gameObject.activeInHierarchy)
            {
                foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (script.enabled && Call(script, methodName, value))
                    {
                        received = true;
                    }
                }
            }
            return received;
        }

        /// <summary>Active objects only; "a/b/c" walks the children by name.</summary>
        internal static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject gameObject in objects)
            {
                if (gameObject.name != parts[0] || !gameObject.activeInHierarchy)
                {
                    continue;
                }
                Transform found = gameObject.transform;
                for (int i = 1; i < parts.Length && found != null; i++)
                {
                    found = found.children.FirstOrDefault(c => c.name == parts[i] && c.gameObject.activeInHierarchy);
                }
                if (found != null)
                {
                    return found.gameObject;
                }
            }
            return null;
        }

        internal static T[] FindObjectsOfType<T>() where T : Object
        {
            IEnumerable<GameObject> active = objects.Where(o => o.activeInHierarchy);
            if (typeof(T) == typeof(GameObject))
            {
                return active.Cast<T>().ToArray();
            }
            return active.SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        internal static void Keep(Object target)
        {
            Transform transform = target is Component component ? component.transform : ((GameObject)target).transform;
            while (transform.parent != null)
            {
                transform = transform.parent;
            }
            // The root of whatever is passed is kept. Unity's DontDestroyOnLoad acts only on root
            // objects and warns for a child.
            kept.Add(transform.gameObject);
        }

        internal static void Destroy(Object target)
        {
            if (target is GameObject gameObject)
            {
                toDestroy.Add(gameObject);
            }
            else if (target is Component component)
            {
                // A component is removed at once here, while Unity's Destroy removes it after the
                // current Update loop. A GameObject still waits for the frame's end.
                component.gameObject.components.Remove(component);
            }
        }

        static void DestroyNow(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            // Scripts get no OnDestroy message here, unlike in Unity.
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            kept.Remove(gameObject);
        }

        /// <summary>
        /// Unity's serializer gives a scene component's null serialized fields (public, or marked
        /// SerializeField) an empty list, an empty array or an empty string.
        /// </summary>
        internal static void SerializerDefaults(Component component)
        {
            for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component) && type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) || field.GetValue(component) != null)
                    {
                        continue;
                    }
                    Type fieldType = field.FieldType;
                    if (fieldType == typeof(string))
                    {
                        field.SetValue(component, "");
                    }
                    else if (fieldType.IsArray)
                    {
                        field.SetValue(component, Array.CreateInstance(fieldType.GetElementType(), 0));
                    }
                    else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        field.SetValue(component, Activator.CreateInstance(fieldType));
                    }
                }
            }
        }

        /// <summary>
        /// Copies an object and its children with every component's field values; references to
        /// parts of the copied hierarchy point at their copies.
        /// </summary>
        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component component && !(component is Transform))
                {
                    for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    {
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object value = field.GetValue(component);
                            if (value is Object reference && copies.TryGetValue(reference, out Object mapped))
                            {
                                value = mapped;
                            }
                            // Every field is copied by reference, private and non-serialized ones
                            // too, so a clone shares arrays and lists with its source. Unity
                            // copies only serialized fields, and copies those by value.
                            field.SetValue(pair.Value, value);
                        }
                    }
                }
            }
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component added = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(added);
                copies[component] = added;
            }
            foreach (Transform child in source.transform.children.ToList())
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }
    }
}
