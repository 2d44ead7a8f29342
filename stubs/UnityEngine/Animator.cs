// Stand-in for Unity 4's engine (UnityEngine): Mecanim's Animator driven by a controller that the
// start builds in code (states, transitions on parameters or at a clip's end, events, root motion).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A state of the controller: a clip of a length, looping or not, that moves the object forward at rootSpeed.</summary>
	public class AnimatorState
	{
		public string name;
		public float length = 1, rootSpeed;
		public bool loop;
		internal List<KeyValuePair<float, KeyValuePair<string, object>>> events = new List<KeyValuePair<float, KeyValuePair<string, object>>>();

		/// <summary>At that time of the clip the animator sends the method, with the argument if one is given.</summary>
		public AnimatorState Event(float time, string method, object argument = null)
		{
			events.Add(new KeyValuePair<float, KeyValuePair<string, object>>(time, new KeyValuePair<string, object>(method, argument)));
			return this;
		}
	}

	/// <summary>
	/// Stand-in for an animator controller asset. A transition's condition is "name" (bool true),
	/// "!name" (bool false), "name>value" or "name<value" (float), or null for the end of the clip;
	/// "*" as the source is any state but the target.
	/// </summary>
	public class RuntimeAnimatorController
	{
		internal List<AnimatorState> states = new List<AnimatorState>();
		internal List<string[]> transitions = new List<string[]>();

		public AnimatorState State(string name, float length, bool loop = false, float rootSpeed = 0)
		{
			AnimatorState s = new AnimatorState { name = name, length = length, loop = loop, rootSpeed = rootSpeed };
			states.Add(s);
			return s;
		}

		public RuntimeAnimatorController Transition(string from, string to, string condition)
		{
			transitions.Add(new[] { from, to, condition });
			return this;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public float normalizedTime;
		public bool IsName(string name) { return name == this.name || name == "Base Layer." + this.name; }
	}

	public class Animator : Behaviour, IMoving
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		AnimatorState current;
		float time;

		public void SetBool(string name, bool value) { if (name != null) bools[name] = value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }

		AnimatorState Current()
		{
			if (current == null && runtimeAnimatorController != null) current = runtimeAnimatorController.states[0];
			return current;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorState s = Current();
			return new AnimatorStateInfo { name = s == null ? string.Empty : s.name, normalizedTime = s == null ? 0 : time / s.length };
		}

		bool Holds(string condition)
		{
			if (condition == null) return time >= current.length;
			if (condition.StartsWith("!")) return !GetBool(condition.Substring(1));
			int op = condition.IndexOfAny(new[] { '>', '<' });
			if (op < 0) return GetBool(condition);
			float value = float.Parse(condition.Substring(op + 1), CultureInfo.InvariantCulture);
			float param = GetFloat(condition.Substring(0, op));
			return condition[op] == '>' ? param > value : param < value;
		}

		/// <summary>Takes the first transition that holds, advances the clip, fires the events it passes and applies root motion.</summary>
		void IMoving.Tick(float dt)
		{
			if (Current() == null) return;
			foreach (string[] t in runtimeAnimatorController.transitions)
			{
				if ((t[0] == current.name || (t[0] == "*" && t[1] != current.name)) && Holds(t[2]))
				{
					current = runtimeAnimatorController.states.Find(s => s.name == t[1]);
					time = 0;
					break;
				}
			}
			float before = time;
			time += dt * speed;
			foreach (var e in current.events.ToArray())
				if (e.Key > before && e.Key <= time || (e.Key == 0 && before == 0))
				{
					if (e.Value.Value == null) SendMessage(e.Value.Key);
					else SendMessage(e.Value.Key, e.Value.Value);
				}
			if (current.loop && time >= current.length) time -= current.length;
			transform.position += transform.forward * (current.rootSpeed * dt * speed);
		}

		internal override Component Copy()
		{
			Animator a = (Animator)base.Copy();
			a.floats = new Dictionary<string, float>(floats);
			a.bools = new Dictionary<string, bool>(bools);
			a.current = null; a.time = 0;
			return a;
		}
	}
}
