// A stand-in for Unity's engine: scripts (MonoBehaviour) with their coroutines and repeated
// invokes, which Engine steps each frame.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Invoke { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		}

		public static void print(object message)
		{
			// Writes to standard output, where Unity's print logs to its console through
			// Debug.Log.
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running coroutine: it goes on when what it last yielded is over.</summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		internal double due;

		internal bool Ready
		{
			get
			{
				var wait = routine.Current;
				if (wait is WaitForSeconds)
					return Engine.time >= due - 1e-6;
				if (wait is Coroutine)
					return ((Coroutine)wait).done;
				return Engine.frame > frame;
			}
		}

		internal void Step()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Report(e, owner, routine.GetType().Name);
				done = true;
			}
			if (done)
			{
				Engine.coroutines.Remove(this);
				foreach (var waiting in Engine.coroutines.ToArray())
					if (waiting.routine.Current == this)
						waiting.Step();
				return;
			}
			frame = Engine.frame;
			if (routine.Current is WaitForSeconds)
				due = Engine.time + ((WaitForSeconds)routine.Current).seconds;
		}
	}

	class Invoke
	{
		internal MonoBehaviour owner;
		internal string method;
		internal double due;
		internal float rate;
	}
}
