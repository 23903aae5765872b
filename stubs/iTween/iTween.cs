// Stand-in for the iTween tweening library: each tween is an iTween component added to the
// object it moves, scales, rotates or reports values for; its Update advances the tween in scaled
// time (so a paused game holds it) and it removes itself when done. Only what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		spring,
		easeOutBounce,
		easeOutElastic,
		easeInOutElastic
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	enum Kind { Move, Scale, Rotate, Value }

	Kind kind;
	bool isLocal;
	bool isFrom;
	float duration;
	float delayLeft;
	float elapsed;
	bool started;
	bool reversed;
	bool done;
	EaseType easeType = EaseType.linear;
	LoopType loopType = LoopType.none;

	// Move, Scale, Rotate: the axes named in the hash and the values they go to (or come from).
	bool[] axisNamed = new bool[3];
	Vector3 axisValues;
	Vector3 startVec;
	Vector3 endVec;

	// ValueTo: a number (float) or a Vector2 / Vector3 going from fromValue to toValue.
	object fromValue;
	object toValue;
	string onUpdate;
	GameObject onUpdateTarget;
	string onComplete;
	GameObject onCompleteTarget;

	// ---------------------------------------------------------------- the calls src/ makes

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, false);
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move, true);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale, false);
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale, true);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate, false);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Value, false);
	}

	/// <summary>Stops (and removes) every tween running on the target.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null)
			return;
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.done = true;
			Destroy(tween);
		}
	}

	// ---------------------------------------------------------------- setting a tween up

	static Dictionary<string, object> Lower(Hashtable args)
	{
		Dictionary<string, object> lower = new Dictionary<string, object>();
		foreach (DictionaryEntry entry in args)
		{
			lower[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		}
		return lower;
	}

	static float Number(object value)
	{
		return Convert.ToSingle(value);
	}

	static bool IsNumber(object value)
	{
		return value is int || value is float || value is double || value is long;
	}

	static void Launch(GameObject target, Hashtable hash, Kind kind, bool isFrom)
	{
		if (target == null)
			return;
		Dictionary<string, object> args = Lower(hash);

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.isFrom = isFrom;
		tween.duration = args.ContainsKey("time") ? Number(args["time"]) : 1f;
		tween.delayLeft = args.ContainsKey("delay") ? Number(args["delay"]) : 0f;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		if (args.ContainsKey("easetype"))
			tween.easeType = (EaseType)args["easetype"];
		if (args.ContainsKey("looptype"))
			tween.loopType = (LoopType)args["looptype"];
		if (args.ContainsKey("onupdate"))
			tween.onUpdate = (string)args["onupdate"];
		tween.onUpdateTarget = args.ContainsKey("onupdatetarget") ? (GameObject)args["onupdatetarget"] : target;
		if (args.ContainsKey("oncomplete"))
			tween.onComplete = (string)args["oncomplete"];
		tween.onCompleteTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;

		if (kind == Kind.Value)
		{
			tween.fromValue = args["from"];
			tween.toValue = args["to"];
			if (IsNumber(tween.fromValue))
				tween.fromValue = Number(tween.fromValue);
			if (IsNumber(tween.toValue))
				tween.toValue = Number(tween.toValue);
		}
		else
		{
			if (args.ContainsKey("scale") && args["scale"] is Vector3)
			{
				tween.axisValues = (Vector3)args["scale"];
				tween.axisNamed[0] = tween.axisNamed[1] = tween.axisNamed[2] = true;
			}
			string[] names = { "x", "y", "z" };
			for (int i = 0; i < 3; i++)
			{
				if (args.ContainsKey(names[i]))
				{
					tween.axisValues[i] = Number(args[names[i]]);
					tween.axisNamed[i] = true;
				}
			}
			if (isFrom)
			{
				// A From tween jumps to the named values now and tweens back to where it was.
				tween.endVec = tween.ReadVector();
				tween.startVec = tween.WithNamedAxes(tween.endVec);
				tween.WriteVector(tween.startVec);
				tween.started = true;
			}
		}

		if (tween.duration <= 0f && tween.delayLeft <= 0f)
		{
			// Time 0 ends at once.
			if (!tween.started)
				tween.Begin();
			tween.Apply(1f);
			tween.Finish();
		}
	}

	// ---------------------------------------------------------------- running

	void Update()
	{
		if (done)
			return;
		float dt = Time.deltaTime;
		if (delayLeft > 0f)
		{
			delayLeft -= dt;
			if (delayLeft > 0f)
				return;
			dt = -delayLeft;
			delayLeft = 0f;
		}
		if (!started)
			Begin();

		elapsed += dt;
		if (duration <= 0f || elapsed >= duration)
		{
			if (loopType == LoopType.none || duration <= 0f)
			{
				Apply(1f);
				Finish();
				return;
			}
			while (elapsed >= duration)
			{
				elapsed -= duration;
				if (loopType == LoopType.pingPong)
					reversed = !reversed;
			}
		}
		Apply(elapsed / duration);
	}

	void Begin()
	{
		started = true;
		if (kind == Kind.Value)
			return;
		startVec = ReadVector();
		endVec = WithNamedAxes(startVec);
	}

	Vector3 WithNamedAxes(Vector3 v)
	{
		for (int i = 0; i < 3; i++)
		{
			if (axisNamed[i])
				v[i] = axisValues[i];
		}
		return v;
	}

	Vector3 ReadVector()
	{
		switch (kind)
		{
			case Kind.Move:
				return isLocal ? transform.localPosition : transform.position;
			case Kind.Scale:
				return transform.localScale;
			default:
				return isLocal ? transform.localEulerAngles : transform.eulerAngles;
		}
	}

	void WriteVector(Vector3 v)
	{
		switch (kind)
		{
			case Kind.Move:
				if (isLocal)
					transform.localPosition = v;
				else
					transform.position = v;
				break;
			case Kind.Scale:
				transform.localScale = v;
				break;
			default:
				if (isLocal)
					transform.localEulerAngles = v;
				else
					transform.eulerAngles = v;
				break;
		}
	}

	/// <summary>Puts the tween at time fraction p (0 to 1) of the current pass.</summary>
	void Apply(float p)
	{
		if (reversed)
			p = 1f - p;
		float e = (p >= 1f) ? 1f : (p <= 0f ? 0f : Ease(easeType, p));

		if (kind == Kind.Value)
		{
			object value = (p >= 1f) ? toValue : (p <= 0f ? fromValue : Between(fromValue, toValue, e));
			Send(onUpdateTarget, onUpdate, value, true);
			return;
		}

		if (kind == Kind.Rotate)
		{
			// Rotation is written whole from its start, so the unnamed angles stay as they began.
			Vector3 r = startVec;
			for (int i = 0; i < 3; i++)
				r[i] = startVec[i] + (endVec[i] - startVec[i]) * e;
			WriteVector(r);
			return;
		}

		// Move and scale write only the axes they name, so two tweens on other axes can share
		// the object.
		Vector3 v = ReadVector();
		for (int i = 0; i < 3; i++)
		{
			if (axisNamed[i])
				v[i] = startVec[i] + (endVec[i] - startVec[i]) * e;
		}
		WriteVector(v);
	}

	static object Between(object from, object to, float e)
	{
		if (from is float && to is float)
		{
			float a = (float)from, b = (float)to;
			return a + (b - a) * e;
		}
		if (from is Vector2 && to is Vector2)
		{
			Vector2 a = (Vector2)from, b = (Vector2)to;
			return new Vector2(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e);
		}
		if (from is Vector3 && to is Vector3)
		{
			Vector3 a = (Vector3)from, b = (Vector3)to;
			return new Vector3(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.z + (b.z - a.z) * e);
		}
		throw new ArgumentException("iTween.ValueTo cannot tween " + from + " to " + to);
	}

	void Finish()
	{
		if (done)
			return;
		done = true;
		Send(onCompleteTarget, onComplete, null, false);
		Destroy(this);
	}

	// ---------------------------------------------------------------- easing (0 -> 0, 1 -> 1)

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.spring:
				// A damped swing that passes its end once and settles on it.
				return 1f - Mathf.Cos(t * Mathf.PI * 2.5f) * Mathf.Exp(-6f * t);
			case EaseType.easeOutBounce:
				// Arcs that touch the end at shrinking heights.
				return 1f - Mathf.Abs(Mathf.Cos(t * Mathf.PI * 3.5f)) * (1f - t) * (1f - t);
			case EaseType.easeOutElastic:
				return ElasticOut(t);
			case EaseType.easeInOutElastic:
				if (t < 0.5f)
					return 0.5f * (1f - ElasticOut(1f - 2f * t));
				return 0.5f + 0.5f * ElasticOut(2f * t - 1f);
			default:
				return t;
		}
	}

	static float ElasticOut(float t)
	{
		float left = 1f - t;
		return 1f - left * left * left * left * Mathf.Cos(t * Mathf.PI * 5f);
	}

	// ---------------------------------------------------------------- messages

	/// <summary>
	/// Calls the named method on every behaviour of the target, as SendMessage does. A method
	/// taking an int gets the value rounded. With no receiver the message is dropped.
	/// </summary>
	static void Send(GameObject target, string method, object value, bool withValue)
	{
		if (string.IsNullOrEmpty(method) || target == null)
			return;
		foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
		{
			if (behaviour == null)
				continue;
			MethodInfo info = FindMethod(behaviour.GetType(), method);
			if (info == null)
				continue;
			ParameterInfo[] parameters = info.GetParameters();
			object[] callArgs;
			if (parameters.Length == 0)
				callArgs = new object[0];
			else if (withValue)
				callArgs = new object[] { ConvertArg(value, parameters[0].ParameterType) };
			else
				callArgs = new object[] { null };
			try
			{
				info.Invoke(behaviour, callArgs);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	static MethodInfo FindMethod(Type type, string name)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name == name && m.GetParameters().Length <= 1)
					return m;
			}
		}
		return null;
	}

	static object ConvertArg(object value, Type wanted)
	{
		if (value == null || wanted.IsInstanceOfType(value))
			return value;
		if (value is float)
		{
			float f = (float)value;
			if (wanted == typeof(int))
				return (int)Math.Round(f, MidpointRounding.AwayFromZero);
			if (wanted == typeof(double))
				return (double)f;
		}
		return value;
	}
}
