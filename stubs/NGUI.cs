// Stand-in for the NGUI toolkit: the widgets the game's screens use, keeping their state (texts,
// sprites, alphas, values, enabled buttons) without drawing anything.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	readonly Action action;
	public EventDelegate(Action action) { this.action = action; }
	// The clone's copy, as Instantiate remaps the target: a handler on a cloned component calls the clone.
	internal EventDelegate Remap(Dictionary<object, object> map) => action.Target != null && map.TryGetValue(action.Target, out var t) ? new EventDelegate((Action)Delegate.CreateDelegate(typeof(Action), t, action.Method)) : this;
	public static void Execute(List<EventDelegate> list) { foreach (var d in list.ToArray()) d.action(); }
}

public class UIRect : MonoBehaviour { public float alpha = 1; }
public class UIWidget : UIRect { public Color color = Color.white; }

public static class NGUIText { public enum Alignment { Automatic, Left, Center, Right, Justified } }

public class UILabel : UIWidget
{
	public string text = "";
	public NGUIText.Alignment alignment;
}

public class UISprite : UIWidget { public string spriteName; }
public class UITexture : UIWidget { public Texture mainTexture; }

public class UIPanel : UIRect
{
	// Rebuilds the panel's draw calls in NGUI; nothing is drawn here.
	public void Refresh() { }
}

public class UIProgressBar : UIRect { public float value; }
public class UISlider : UIProgressBar { }

public class UIScrollView : MonoBehaviour
{
	Vector3 home;
	void Awake() { home = transform.localPosition; }
	/// <summary>Scrolls back to where the view started.</summary>
	public void ResetPosition() { transform.localPosition = home; }
}

public class UIDragScrollView : MonoBehaviour { public UIScrollView scrollView; }

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled = true;

	void OnClick()
	{
		if (!isEnabled) return;
		var before = current;
		current = this;
		EventDelegate.Execute(onClick);
		current = before;
	}
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string text = "";

	public string value
	{
		get => text;
		set
		{
			if (text == value) return;
			text = value;
			var before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}

/// <summary>Fades the object's panel or widget alpha over the duration, in real time as NGUI does.</summary>
public class TweenAlpha : MonoBehaviour
{
	UIRect rect;
	float from, to, duration, elapsed;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		var tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.rect = go.GetComponent<UIRect>();
		tween.from = tween.rect.alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = duration > 0;
		if (duration <= 0) tween.rect.alpha = alpha;
		return tween;
	}

	void Update()
	{
		elapsed += Time.unscaledDeltaTime;
		rect.alpha = Mathf.Lerp(from, to, elapsed / duration);
		if (elapsed >= duration) enabled = false;
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = UnityEngine.Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
}

public static class NGUIMath
{
	/// <summary>Puts trans where worldPos, as worldCam sees it, falls in myCam's view (orthographic cameras).</summary>
	public static void OverlayPosition(Transform trans, Vector3 worldPos, Camera worldCam, Camera myCam)
	{
		trans.position = myCam.transform.position + (worldPos - worldCam.transform.position) * (myCam.orthographicSize / worldCam.orthographicSize);
	}
}
