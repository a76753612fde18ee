// Stand-in for the game engine (UnityEngine): the host's entry that plays one frame of the
// scripts, and what that frame showed and sounded for the host to print. Not part of the engine's
// own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static int frame;

        // What OnGUI drew and which clips started playing during the last frame.
        public static readonly List<string> Labels = new List<string>();
        public static readonly List<string> Textures = new List<string>();
        public static readonly List<string> Sounds = new List<string>();

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float due;
            public int frame;
        }

        // Plays one frame: contacts, Start, Update, coroutines, agents, OnGUI, then the destroys
        // that are due.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            frame++;
            Sounds.Clear();
            Physics.Contacts();
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started)
                {
                    script.started = true;
                    // A Start that returns IEnumerator is invoked here, but its iterator is
                    // dropped, so its body never runs; Unity would run such a Start as a
                    // coroutine.
                    Call(script, "Start", new object[0]);
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                Call(script, "Update", new object[0]);
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner.Alive)
                {
                    routines.Remove(routine);
                }
                else if (routine.owner.gameObject.activeInHierarchy && Time.time >= routine.due && routine.frame < frame)
                {
                    routines.Remove(routine);
                    Resume(routine.owner, routine.body);
                }
            }
            foreach (NavMeshAgent agent in Active<NavMeshAgent>())
            {
                agent.Move(deltaTime);
            }
            Labels.Clear();
            Textures.Clear();
            foreach (MonoBehaviour script in Scripts())
            {
                // OnGUI runs once per frame here, whereas Unity calls it several times a frame:
                // once for layout and once for each event, such as repaint.
                Call(script, "OnGUI", new object[0]);
            }
            foreach (KeyValuePair<Object, float> entry in doomed.ToArray())
            {
                if (entry.Value <= Time.time)
                {
                    doomed.Remove(entry);
                    Remove(entry.Key);
                }
            }
            Input.Clear();
        }

        // Empties the scene, the clock, the input and the saved preferences.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Remove(go);
            }
            doomed.Clear();
            routines.Clear();
            Physics.Contacts();
            Time.time = Time.deltaTime = 0f;
            Input.Clear();
            PlayerPrefs.DeleteAll();
            Application.loadedLevelName = "";
            Labels.Clear();
            Textures.Clear();
            Sounds.Clear();
        }

        private static List<MonoBehaviour> Scripts()
        {
            return Active<MonoBehaviour>().FindAll(script => script.enabled);
        }

        // The components of this kind on the live, active objects, in the objects' order.
        internal static List<T> Active<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.Alive && go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T t)
                        {
                            found.Add(t);
                        }
                    }
                }
            }
            return found;
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour script && !script.awoken)
            {
                script.awoken = true;
                Call(script, "Awake", new object[0]);
            }
        }

        // Does the serializer's part: public arrays, strings and serializable classes that the
        // scene leaves unset start empty, not null.
        internal static void Deserialize(Component c)
        {
            // Unlike Unity's serializer, this fills only public fields. A List<T> left null also
            // stays null here, where Unity would give it an empty list.
            foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type type = field.FieldType;
                if (field.IsDefined(typeof(NonSerializedAttribute), false) || field.GetValue(c) != null)
                {
                    continue;
                }
                if (type.IsArray)
                {
                    field.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
                }
                else if (type == typeof(string))
                {
                    field.SetValue(c, "");
                }
                else if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    field.SetValue(c, Activator.CreateInstance(type));
                }
            }
        }

        // Calls a method of the script by name with these arguments, public or not; true when the
        // script has one. An exception in the script is logged and the frame goes on.
        internal static bool Call(Component script, string name, object[] args)
        {
            MethodInfo method = Method(script.GetType(), name, args.Length);
            if (method is null)
            {
                return false;
            }
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        private static MethodInfo Method(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; found is null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length == parameters)
                        {
                            found = m;
                        }
                    }
                }
                methods[key] = found;
            }
            return found;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
            {
                // Any yielded value other than WaitForSeconds waits only until the next frame
                // here, including a nested coroutine or WaitForEndOfFrame. Unity would instead
                // wait for that coroutine or for the end of the frame.
                WaitForSeconds wait = body.Current as WaitForSeconds;
                routines.Add(new Routine { owner = owner, body = body, due = Time.time + (wait is null ? 0f : wait.seconds), frame = frame });
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        // Application.LoadLevel: every object that DontDestroyOnLoad did not keep goes at the end
        // of the frame.
        internal static void Unload()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent is null && !go.kept)
                {
                    Destroy(go, 0f);
                }
            }
        }

        private static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    Remove(child.gameObject);
                }
                go.transform.parent = null;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            // Removed scripts receive no OnDisable or OnDestroy message, though Unity sends both.
            obj.destroyed = true;
        }
    }
}
