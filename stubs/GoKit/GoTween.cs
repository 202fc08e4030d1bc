// Stand-in for the GoKit tween library: the tween, the chain and their common base.
using System;
using System.Collections.Generic;

public abstract class AbstractGoTween
{
	protected int iterations = 1, iteration;
	internal bool running;
	Action<AbstractGoTween> onComplete;

	public void setOnCompleteHandler(Action<AbstractGoTween> handler)
	{
		onComplete = handler;
	}

	public void play()
	{
		if (running)
			return;
		begin();
		Go.add(this);
	}

	internal virtual void begin()
	{
		running = true;
		iteration = 0;
	}

	// Advances by dt; returns the time left over once finished, or -1 while still running.
	internal abstract float step(float dt);

	protected float complete(float left)
	{
		running = false;
		if (onComplete != null)
			onComplete(this);
		return left;
	}
}

public class GoTween : AbstractGoTween
{
	object target;
	float duration, elapsed;
	GoLoopType loopType;
	GoEaseType easeType;
	List<Func<object, Action<float>>> props;
	List<Action<float>> setters = new List<Action<float>>();

	public GoTween(object target, float duration, GoTweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		props = new List<Func<object, Action<float>>>(config.props);
		iterations = config.iterations;
		loopType = config.loopType;
		easeType = config.easeType;
	}

	internal override void begin()
	{
		base.begin();
		elapsed = 0;
		setters.Clear();
		foreach (var prop in props)
			setters.Add(prop(target));
	}

	internal override float step(float dt)
	{
		elapsed += dt;
		while (elapsed >= duration)
		{
			if (iterations >= 0 && iteration + 1 >= iterations)
			{
				set(1);
				return complete(elapsed - duration);
			}
			elapsed -= duration;
			iteration++;
		}
		set(elapsed / duration);
		return -1;
	}

	void set(float t)
	{
		if (loopType == GoLoopType.PingPong && iteration % 2 == 1)
			t = 1 - t;
		if (easeType == GoEaseType.QuadIn) t = t * t;
		if (easeType == GoEaseType.CubicIn) t = t * t * t;
		foreach (var setter in setters)
			setter(t);
	}
}

public class GoTweenCollectionConfig
{
	internal int iterations = 1;

	public GoTweenCollectionConfig setIterations(int count)
	{
		iterations = count;
		return this;
	}
}

public class GoTweenChain : AbstractGoTween
{
	List<AbstractGoTween> tweens = new List<AbstractGoTween>();
	int index;

	public GoTweenChain(GoTweenCollectionConfig config)
	{
		iterations = config.iterations;
	}

	public GoTweenChain append(AbstractGoTween tween)
	{
		tweens.Add(tween);
		return this;
	}

	internal override void begin()
	{
		base.begin();
		index = 0;
		tweens[0].begin();
	}

	internal override float step(float dt)
	{
		while ((dt = tweens[index].step(dt)) >= 0)
		{
			if (++index == tweens.Count)
			{
				if (iterations >= 0 && ++iteration >= iterations)
					return complete(dt);
				index = 0;
			}
			tweens[index].begin();
		}
		return -1;
	}
}
