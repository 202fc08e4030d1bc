/*
 * Scene tests for three tweening demos. Each test builds cubes, attaches a demo, advances
 * simulated time with Engine.Run and checks the cubes at fixed checkpoints. The checks cover cube
 * positions, facing, colour and log lines, and Near lets a checkpoint land slightly off an exact
 * tween endpoint.
 */
using UnityEngine;
using Xunit;

public class GoKitDemoTests : SceneTest
{
	/// <summary>
	/// Adds a MeshRenderer so that a demo reading the cube's renderer material finds one.
	/// </summary>
	static Transform Cube(string name, Vector3 position = default)
	{
		return Make<MeshRenderer>(name, position).transform;
	}

	static void Near(Vector3 expected, Transform actual, float tolerance = 0.1f)
	{
		// Passes when the distance is strictly below the tolerance; the failure message prints
		// both vectors.
		Assert.True(Vector3.Distance(expected, actual.position) < tolerance, expected + " vs " + actual.position);
	}

	[Fact]
	public void SimpleTweenGoesToTheGreenCornerAndBackForEver()
	{
		Transform cube = Cube("Cube");
		Make<SimpleTween>("Demo").cube = cube;
		// The checkpoints trace one loop: halfway at 2 s, the far corner at 4 s, the origin 4 s
		// later, then the corner again, which shows the loop repeating.
		Engine.Run(2);
		Near(new Vector3(4.5f, 2, 0), cube);
		Engine.Run(2);
		Near(new Vector3(9, 4, 0), cube);
		Assert.InRange(cube.GetComponent<Renderer>().material.GetColor("_Color").r, 0, 0.01f);
		Engine.Run(4);
		Near(Vector3.zero, cube);
		Engine.Run(4);
		Near(new Vector3(9, 4, 0), cube);
	}

	[Fact]
	public void PathTweenFollowsTheRouteAndBackFacingTheTarget()
	{
		Transform cube = Cube("Cube", new Vector3(10, 0, 0)), target = new GameObject("Target").transform;
		target.position = new Vector3(0, 20, 0);
		PathTweenGUI demo = Make<PathTweenGUI>("Demo");
		demo.cube = cube;
		demo.optionalLookTarget = target;
		Engine.Run(4);
		// A wider 0.2 tolerance is used for points along the path.
		Near(new Vector3(7, 0, -2), cube, 0.2f);
		// A dot product within 0.001 of 1 between forward and the unit vector to the target means
		// the cube faces the target.
		Assert.InRange(Vector3.Dot(cube.forward, (target.position - cube.position).normalized), 0.999f, 1.001f);
		Engine.Run(4);
		Near(new Vector3(10, 0, 0), cube, 0.2f);
	}

	[Fact]
	public void TweenChainPlaysItsCubesInTurnTwice()
	{
		Transform a = Cube("A"), b = Cube("B", new Vector3(5, 0, 0));
		Make<TweenChainGUI>("Demo").cubes = new[] { a, b };
		// With no click yet, cube A is still at the origin after 1 s, so the chain waits for
		// "play".
		Engine.Run(1);
		Near(Vector3.zero, a);

		Engine.Click("play");
		Engine.Run(0.5f);
		Assert.True(a.position.y > 7 && b.position.y == 0);
		Engine.Run(1);
		Assert.True(a.position.y < 1 && b.position.y > 7);
		Engine.Run(1);
		Assert.True(a.position.y > 7);
		// Until the second pass has finished, "chain complete" is not logged; 1.6 s later it
		// appears exactly once.
		Assert.DoesNotContain("chain complete", Engine.Logs);
		Engine.Run(1.6f);
		Assert.Single(Engine.Logs, "chain complete");
	}
}
