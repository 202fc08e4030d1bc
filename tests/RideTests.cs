using UnityEngine;
using Xunit;

public class RideTests : SceneTest
{
	Cabin NewCabin()
	{
		GameObject go = new GameObject("Cabin");
		go.AddComponent<BoxCollider>();
		go.AddComponent<MegaPathFollow>();
		return go.AddComponent<Cabin>();
	}

	[Fact]
	public void SpeederEasesTheCabinToItsTargetSpeed()
	{
		Cabin cabin = NewCabin();
		Speeder speeder = Make<Speeder>("Speeder");
		speeder.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		speeder.TargetSpeed = 6;
		speeder.TransitionTime = 2;

		Engine.Run(1);
		Assert.InRange(cabin.speed, 0.1f, 5.9f);
		Engine.Run(1.1f);
		Assert.Equal(6, cabin.speed);
		Assert.True(cabin.transform.position.z > 1);
	}
}
