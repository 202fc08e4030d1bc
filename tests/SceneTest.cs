using System.Reflection;
using Assets.SyranexAPI.Scripts;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and the project's statics cleared.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		SyranexAPI.Instance = new SyranexAPI();
		SyranexAPI.TrialChanged = null;
		SyranexAPIEvents.Instance = new SyranexAPIEvents();
		SyranexController.LockCalibration = false;
		TriggerLever.IsStarted = false;
		TriggerLever.LockTrigger = false;
		CustomEventManager.Instance = null;
	}

	protected static T Make<T>(string name, Vector3 position = default) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		return go.AddComponent<T>();
	}

	// Sets a field as the editor's Inspector does, private [SerializeField] ones included.
	protected static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
