// Stand-in for the Unity engine: levels, the frame loop, game time and the keyboard, with only
// what src/, the start and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        // Stand-in only: the builders of the levels, by index, and whether Quit was called
        public static readonly List<Action> levels = new List<Action>();
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void LoadLevel(int index)
        {
            Object.scene.Clear();
            Object.destroys.Clear();
            MonoBehaviour.invokes.Clear();
            levels[index]();
        }

        // Stand-in only: runs one frame of the objects active in the scene
        public static void RunFrame()
        {
            Time.deltaTime = Time.fixedStep * Time.timeScale;
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Awaken();
                    behaviour.Call("Start");
                }
            }
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
                {
                    body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                }
                Time.time += Time.deltaTime;
            }
            Send("Update");
            MonoBehaviour.InvokeDue();
            Object.DestroyDue();
        }

        static void Send(string methodName)
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Call(methodName);
                }
            }
        }
    }

    public static class Time
    {
        internal const float fixedStep = 0.02f;

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        Space, W, UpArrow, F, A, D, LeftArrow, RightArrow, LeftAlt
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        // Stand-in only: a key goes down or up
        public static void Press(KeyCode key)
        {
            held.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        // The only axes set up: Horizontal (A, D and the arrows) and Fire2 (left Alt)
        public static float GetAxis(string axisName)
        {
            return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
        }

        public static float GetAxisRaw(string axisName)
        {
            return GetKey(KeyCode.LeftAlt) ? 1 : 0;
        }
    }
}
