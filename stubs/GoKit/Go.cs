// Stand-in for the GoKit tween library: Go.to, the hidden runner, the config and the enums.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { Linear, QuadIn, CubicIn }
public enum GoLoopType { RestartFromBeginning, PingPong }
public enum GoLookAtType { None, TargetTransform }

public static class Go
{
	static GameObject runner;
	internal static List<AbstractGoTween> tweens = new List<AbstractGoTween>();

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		var tween = new GoTween(target, duration, config);
		tween.play();
		return tween;
	}

	internal static void add(AbstractGoTween tween)
	{
		if (!runner)
		{
			tweens.Clear();
			runner = new GameObject("GoKit runner");
			runner.AddComponent<GoRunner>();
		}
		if (!tweens.Contains(tween))
			tweens.Add(tween);
	}
}

public class GoRunner : MonoBehaviour
{
	void Update()
	{
		foreach (var tween in Go.tweens.ToArray())
		{
			tween.step(Time.deltaTime);
			if (!tween.running)
				Go.tweens.Remove(tween);
		}
	}
}

public class GoTweenConfig
{
	internal List<Func<object, Action<float>>> props = new List<Func<object, Action<float>>>();
	internal int iterations = 1;
	internal GoLoopType loopType;
	public GoEaseType easeType;

	GoTweenConfig add(Func<object, Action<float>> prop)
	{
		props.Add(prop);
		return this;
	}

	public GoTweenConfig clearProperties()
	{
		props.Clear();
		return this;
	}

	public GoTweenConfig setIterations(int count, GoLoopType loop)
	{
		iterations = count;
		loopType = loop;
		return this;
	}

	public GoTweenConfig setEaseType(GoEaseType type)
	{
		easeType = type;
		return this;
	}

	public GoTweenConfig floatProp(string name, float end, bool isRelative)
	{
		return add(target =>
		{
			var p = target.GetType().GetProperty(name);
			var f = target.GetType().GetField(name);
			float a = (float)(p != null ? p.GetValue(target) : f.GetValue(target));
			float b = isRelative ? a + end : end;
			return t =>
			{
				object v = a + (b - a) * t;
				if (p != null) p.SetValue(target, v); else f.SetValue(target, v);
			};
		});
	}

	public GoTweenConfig position(Vector3 end, bool relative)
	{
		return add(target =>
		{
			var tr = (Transform)target;
			var a = tr.position;
			var b = relative ? a + end : end;
			return t => tr.position = Vector3.Lerp(a, b, t);
		});
	}

	public GoTweenConfig eulerAngles(Vector3 end, bool relative)
	{
		return add(target =>
		{
			var tr = (Transform)target;
			var a = tr.eulerAngles;
			var b = relative ? a + end : end;
			return t => tr.eulerAngles = Vector3.Lerp(a, b, t);
		});
	}

	public GoTweenConfig materialColor(Color end, string propertyName, bool relative)
	{
		return add(target =>
		{
			var m = ((Component)target).GetComponent<Renderer>().material;
			var a = m.GetColor(propertyName);
			var b = relative ? new Color(a.r + end.r, a.g + end.g, a.b + end.b, a.a + end.a) : end;
			return t => m.SetColor(propertyName, Color.Lerp(a, b, t));
		});
	}

	public GoTweenConfig positionPath(GoSpline path, bool relative, GoLookAtType lookAtType, Transform lookTarget)
	{
		return add(target =>
		{
			var tr = (Transform)target;
			var origin = relative ? tr.position : Vector3.zero;
			return t =>
			{
				tr.position = origin + path.getPoint(t);
				if (lookAtType == GoLookAtType.TargetTransform)
				{
					var d = lookTarget.position - tr.position;
					if (d.magnitude > 0)
						tr.rotation = Quaternion.LookRotation(d);
				}
			};
		});
	}
}
