/*
 * Starts a ping-pong tween with -1 iterations that moves cube along the "demoRoute" spline, facing
 * optionalLookTarget.
 */
using UnityEngine;

public class PathTweenGUI : BaseDemoGUI
{
	public Transform cube;
	public Transform optionalLookTarget;
	
	void Start()
	{
		var path = new GoSpline( "demoRoute" );
		_tween = Go.to( cube, 4, new GoTweenConfig()
			.positionPath( path, true, GoLookAtType.TargetTransform, optionalLookTarget )
			.setIterations( -1, GoLoopType.PingPong ) );
	}
}
