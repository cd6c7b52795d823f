// Stand-in for the NGUI interface library: widgets that hold their text, sprite name, colour and
// value, buttons and toggles that act on the OnClick message, the grid, centring on a child and
// the position and alpha tweens. Nothing is drawn.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	public int maxLineCount;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UI2DSprite : UIWidget { }

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }
	public State state { get; private set; }
	public void SetState(State newState, bool instant) { state = newState; }
}

/// <summary>On a click, runs what the scene wired to it.</summary>
public class UIButton : UIButtonColor
{
	public Action onClick;
	void OnClick() { if (enabled && onClick != null) onClick(); }
}

/// <summary>On a click, flips its value and runs what the scene wired, with current set to it.</summary>
public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public bool value;
	public Action onChange;

	void OnClick()
	{
		if (!enabled) return;
		value = !value;
		current = this;
		if (onChange != null) onChange();
		current = null;
	}
}

public class UIGrid : MonoBehaviour { }

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);
	public OnCenterCallback onCenter;

	public void CenterOn(Transform target)
	{
		if (onCenter != null) onCenter(target.gameObject);
	}
}

/// <summary>Moves a value from where it is to a target over a duration, then stops.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration;
	float mElapsed;

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.mElapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		float factor = duration <= 0 ? 1 : Mathf.Clamp01(mElapsed / duration);
		Apply(factor);
		if (factor >= 1) enabled = false;
	}

	protected abstract void Apply(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		return tween;
	}

	protected override void Apply(float factor)
	{
		Vector3 value = Vector3.Lerp(from, to, factor);
		if (worldSpace) transform.position = value;
		else transform.localPosition = value;
	}
}

public class TweenAlpha : UITweener
{
	public float from, to;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		UIWidget widget = go.GetComponent<UIWidget>();
		tween.from = widget != null ? widget.alpha : 1f;
		tween.to = alpha;
		return tween;
	}

	protected override void Apply(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = Mathf.Lerp(from, to, factor);
	}
}
