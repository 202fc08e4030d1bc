/*
 * Ping-pongs cube endlessly toward (9, 4, 0) while tinting its "_Color" green.
 */
using UnityEngine;

public class SimpleTween : BaseDemoGUI
{
	public Transform cube;
	
	void Start()
	{
		_tween = Go.to( cube, 4, new GoTweenConfig()
			.position( new Vector3( 9, 4, 0 ), false )
			.materialColor( Color.green, "_Color", false )
			.setIterations( -1, GoLoopType.PingPong ) );
	}
}
