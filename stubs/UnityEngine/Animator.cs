// Stand-in for Unity's Animator: keeps its bools and triggers so that they can be read, and plays what
// the scene attached to them in place of the clips' animation events. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Every trigger set, in order.
        public readonly List<string> Fired = new List<string>();

        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, (float time, Action act)[]> clips = new Dictionary<string, (float, Action)[]>();
        readonly List<Loop> loops = new List<Loop>();
        readonly List<(double due, Action act)> pending = new List<(double, Action)>();

        sealed class Loop
        {
            public string name;
            public float length, phase;
            public (float time, Action act)[] keys;
        }

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetTrigger(string name)
        {
            Fired.Add(name);
            if (clips.TryGetValue(name, out var keys))
            {
                pending.AddRange(keys.Select(key => (Engine.now + key.time, key.act)));
            }
        }

        // Host: what the clip started by a trigger does, at its times in seconds.
        public void OnTrigger(string name, params (float time, Action act)[] keys) => clips[name] = keys;

        // Host: a clip that loops while the bool is true; a cycle that has begun plays to its end.
        public void WhileBool(string name, float length, params (float time, Action act)[] keys)
        {
            loops.Add(new Loop { name = name, length = length, keys = keys });
        }

        // Host: an animation event, calling a function of this object's scripts by its name.
        public (float, Action) Event(float time, string function, int? value = null)
        {
            return (time, () => gameObject.SendMessage(function, value));
        }

        // An object switched off drops what its clips had still to do, as Unity resets its Animator.
        internal void Tick()
        {
            if (!gameObject.activeInHierarchy)
            {
                pending.Clear();
                return;
            }
            foreach (var key in pending.Where(p => p.due <= Engine.now + 1e-6).ToList())
            {
                pending.Remove(key);
                key.act();
            }
            foreach (Loop loop in loops)
            {
                if (GetBool(loop.name) || loop.phase > 0f)
                {
                    foreach (var key in loop.keys.Where(k => k.time >= loop.phase && k.time < loop.phase + Engine.FixedStep).ToList())
                    {
                        key.act();
                    }
                    loop.phase += Engine.FixedStep;
                    if (loop.phase >= loop.length - 1e-4f)
                    {
                        loop.phase = 0f;
                    }
                }
            }
        }
    }
}
