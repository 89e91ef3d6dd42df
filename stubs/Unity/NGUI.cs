/*
 * Stand-in for the NGUI interface library: the widgets the scripts read and write (UILabel,
 * UISprite, UI2DSprite, UISlider), TweenPosition, NGUITools and UICamera.
 */
using UnityEngine;

public class UIWidget : MonoBehaviour { }

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;

	/// <summary>Sizes the widget to its sprite; the stand-in's sprites have no size, so nothing changes.</summary>
	public void MakePixelPerfect() { }
}

public class UISlider : UIWidget
{
	public float value;
}

/// <summary>Moves localPosition from "from" to "to" over duration while enabled; PlayReverse goes back.</summary>
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1f;
	float factor;
	int direction = 1;

	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }

	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { if (go) go.SetActive(state); }
	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
}

public class UICamera : MonoBehaviour
{
	/// <summary>Whether the pointer rests on the object; a touch screen has no hover, so never.</summary>
	public static bool IsHighlighted(GameObject go) { return false; }
}
