/*
 * Builds a chain in which each cube in turn runs the same half-second tween of color, spin and
 * relative position, ping-ponged twice; the whole chain repeats twice and logs on completion.
 */
using UnityEngine;

public class TweenChainGUI : BaseDemoGUI
{
	public Transform[] cubes;
	
	void Start()
	{
		// setup the shared config for the tweens
		var sharedConfig = new GoTweenConfig()
			.setEaseType( GoEaseType.QuadIn )
			.materialColor( Color.magenta, "_Color", false )
			.eulerAngles( new Vector3( 0, 360, 0 ), false )
			.position( new Vector3( 2, 8, 0 ), true )
			.setIterations( 2, GoLoopType.PingPong );
		
		// create a tween chain
		var tweenCollection = new GoTweenChain( new GoTweenCollectionConfig().setIterations(2) );
		tweenCollection.setOnCompleteHandler( t =>
		{
			Debug.Log( "chain complete" );
		} );


		foreach( var cube in cubes )
		{
			// Every tween is built from the same sharedConfig instance.
			var tween = new GoTween( cube, 0.5f, sharedConfig );
			tweenCollection.append( tween );
		}

		_tween = tweenCollection;
	}
}
