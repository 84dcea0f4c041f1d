// Stand-in for NGUI, the UI toolkit the menus are built with: widgets hold their values, a grid lays
// out its children, and tweens run from their start to their end over their duration.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 100f;
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		int cell = 0;
		foreach (Transform child in transform)
			if (child.gameObject.activeSelf) child.localPosition = new Vector3(cell++ * cellWidth, 0, 0);
	}
}

public class EventDelegate
{
	public delegate void Callback();
	public Callback callback;
	// A one-shot delegate is removed once it has run.
	public bool oneShot;
	public EventDelegate(Callback callback) { this.callback = callback; }
}

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;
	float direction = 1f;
	List<EventDelegate> onFinished;

	public void PlayForward() { direction = 1f; enabled = true; }
	public void PlayReverse() { direction = -1f; enabled = true; }
	public void AddOnFinished(EventDelegate.Callback callback) { AddOnFinished(new EventDelegate(callback)); }
	public void AddOnFinished(EventDelegate del) { (onFinished ??= new List<EventDelegate>()).Add(del); }

	void Update()
	{
		factor = System.Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
		if (factor != (direction > 0 ? 1f : 0f)) return;
		enabled = false;
		if (onFinished != null)
			foreach (EventDelegate del in onFinished.ToArray())
			{
				if (del.oneShot) onFinished.Remove(del);
				del.callback();
			}
	}
}

public class TweenScale : UITweener { }
public class TweenAlpha : UITweener { }
public class TweenPosition : UITweener { }
