// Stand-in only, not Unity's API: the host's part, what the engine's player does around the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Host
    {
        // One frame of the given step: Start, physics, Update, coroutines and Invoke timers,
        // LateUpdate, then the pending destroys.
        public static void Frame(float step)
        {
            Time.frameCount++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = Input.pressed;
            Input.pressed = new HashSet<int>();
            Pass(null);
            Physics.Step();
            Pass("Update");
            foreach (var routine in MonoBehaviour.routines.ToArray())
                if (MonoBehaviour.routines.Contains(routine) && routine.due) routine.Step();
            foreach (var call in MonoBehaviour.invokes.ToArray())
                if (call.time <= Time.time && MonoBehaviour.invokes.Remove(call) && call.owner) call.owner.Send(call.method);
            Pass("LateUpdate");
            Object.Flush();
        }

        static void Pass(string message)
        {
            foreach (var script in GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
            {
                if (!script.isOn) continue;
                if (!script.started)
                {
                    script.started = true;
                    script.Send("Start");
                }
                if (message != null && script.isOn) script.Send(message);
            }
        }

        // A fresh start: no scene, time, input, nor static state of the game's scripts.
        public static void Reset()
        {
            GameObject.all.Clear();
            Object.pending.Clear();
            MonoBehaviour.routines.Clear();
            MonoBehaviour.invokes.Clear();
            Physics.touching.Clear();
            Input.down.Clear();
            Input.pressed.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (assembly.GetReferencedAssemblies().Any(a => a.Name == "UnityEngine"))
                    foreach (var type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
                        foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                            if (!field.IsLiteral && !field.IsInitOnly)
                                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }

        public static void Press(int mouseButton) { Input.pressed.Add(mouseButton); }

        // Kept out of the scene: it gets no messages and is found by nothing; Instantiate copies it in.
        public static void MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            go.Sync();
        }

        public static void AddPersistentListener(UnityEventBase unityEvent, Delegate call) { unityEvent.persistent.Add(call); }
    }
}
