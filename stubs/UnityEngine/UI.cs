// Stand-in for the Unity engine's UI, events and event system.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public enum Type { Simple, Filled }
		public enum FillMethod { Radial360 }
		public enum Origin360 { Bottom }

		float _fillAmount = 1;
		public Type type;
		public FillMethod fillMethod;
		public int fillOrigin;
		public Color color = Color.white;
		public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
	}

	public class Button : Behaviour, EventSystems.ISubmitHandler
	{
		public UnityEvent onClick = new UnityEvent();
		/// <summary>
		/// Invokes onClick even when the button is disabled, unlike Unity's Button, which checks
		/// that it is active and interactable.
		/// </summary>
		public void OnSubmit(EventSystems.BaseEventData eventData) { onClick.Invoke(); }
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;
		void Awake() { current = this; }
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public interface ISubmitHandler
	{
		void OnSubmit(BaseEventData eventData);
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T>(T handler, BaseEventData eventData);
		public static EventFunction<ISubmitHandler> submitHandler = (handler, eventData) => handler.OnSubmit(eventData);

		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor)
		{
			T[] handlers = target.GetComponents<T>();
			// Calls disabled handlers too, unlike Unity, which skips components that are not
			// active and enabled.
			foreach (T handler in handlers) functor(handler, eventData);
			return handlers.Length > 0;
		}
	}

	public class BaseInputModule : MonoBehaviour { }

	public class StandaloneInputModule : BaseInputModule { }
}
