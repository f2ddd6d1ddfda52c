// Stand-in for Unity's UI (UnityEngine.UI), UnityEngine.Events, UnityEngine.EventSystems and the namespaces
// UnityEngine.SceneManagement / UnityEngine.SocialPlatforms (the game only names them in `using` lines).
// UI components are plain state holders; nothing is drawn. EventSystem raycasts find nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { if (call != null) calls.Add(call); }
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }

		// In a copy, a listener bound to an object of the copied hierarchy calls that object's copy.
		internal UnityEvent Clone(Func<UnityEngine.Object, UnityEngine.Object> repoint)
		{
			var e = (UnityEvent)Activator.CreateInstance(GetType(), true);
			foreach (var c in calls)
				e.calls.Add(c.Target is UnityEngine.Object o && repoint(o) is UnityEngine.Object n && !ReferenceEquals(n, o) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), n, c.Method) : c);
			return e;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour { }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public Vector2 position { get; set; }
	}

	public struct RaycastResult { }

	public class EventSystem : UIBehaviour
	{
		static EventSystem currentValue;
		public static EventSystem current
		{
			get
			{
				// With none set, the first read creates a new EventSystem GameObject; Unity
				// returns null when no EventSystem is active.
				if (currentValue == null) currentValue = new GameObject("EventSystem").AddComponent<EventSystem>();
				return currentValue;
			}
			set => currentValue = value;
		}
		/// <summary>
		/// Only clears the list, so every UI raycast finds nothing; Unity fills it with the UI
		/// elements under the pointer.
		/// </summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) => raycastResults.Clear();
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		public RectTransform rectTransform => transform as RectTransform;
		public virtual void SetNativeSize() { }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
		float fill = 1f;
		public override void SetNativeSize()
		{
			if (sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}

	public class RawImage : MaskableGraphic { }

	public class Text : MaskableGraphic
	{
		string textValue = "";
		public virtual string text { get => textValue; set => textValue = value ?? ""; }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		ButtonClickedEvent onClickValue = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get => onClickValue; set => onClickValue = value; }
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class Slider : Selectable
	{
		float v;
		public float value { get => v; set => v = Mathf.Clamp01(value); }
	}

	public class Scrollbar : Selectable
	{
		float v;
		public float value { get => v; set => v = Mathf.Clamp01(value); }
		public RectTransform handleRect { get; set; }
	}

	public class InputField : Selectable
	{
		string t = "";
		// The field shows its text in textComponent, by default its child "Text".
		public string text { get => t; set { t = value ?? ""; var shown = textComponent ?? transform.Find("Text")?.GetComponent<Text>(); if (shown != null) shown.text = t; } }
		public Text textComponent { get; set; }
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
	}

	public abstract class BaseMeshEffect : UIBehaviour { }
	public class Shadow : BaseMeshEffect
	{
		public Color effectColor { get; set; } = new Color(0, 0, 0, 0.5f);
	}
	public class Outline : Shadow { }

	public class ContentSizeFitter : UIBehaviour { }
	public class Mask : UIBehaviour { }
	public class RectMask2D : UIBehaviour { }

	public abstract class LayoutGroup : UIBehaviour { }
	public class GridLayoutGroup : LayoutGroup
	{
		public Vector2 spacing { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	// Only named by `using` lines in the game. No SceneManager here: the game's own SceneManager (global
	// namespace) is the one its code calls.
	public enum LoadSceneMode { Single = 0, Additive = 1 }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}
