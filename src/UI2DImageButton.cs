/*
 * Keeps a UI2DSprite showing the sprite for the button's state, rechecking collider enablement and
 * highlight on enable, enable changes and release, and resizing pixel-perfect after every swap.
 */
using UnityEngine;

/// <summary>
/// Image button controller. Sprites get swapped out on hover and press events.
/// </summary>

[AddComponentMenu("NGUI/UI/Image Button")]
public class UI2DImageButton : MonoBehaviour
{
	public UI2DSprite target;
	public Sprite normalSprite;
	public Sprite hoverSprite;
	public Sprite pressedSprite;
	public Sprite disabledSprite;

	/// <summary>
	/// Whether the button is enabled, based on the state of its collider.
	/// </summary>

	public bool isEnabled
	{
		get
		{
			Collider col = collider;
			// A missing collider counts as disabled.
			return col && col.enabled;
		}
		set
		{
			Collider col = collider;
			// Without a collider the setter does nothing.
			if (!col) return;

			if (col.enabled != value)
			{
				col.enabled = value;
				UpdateImage();
			}
		}
	}

	void OnEnable ()
	{
		// Falls back to the first UI2DSprite on this object or its children.
		if (target == null) target = GetComponentInChildren<UI2DSprite>();
		UpdateImage();
	}

	/// <summary>
	/// Update the visual appearance of the button.
	/// </summary>

	void UpdateImage ()
	{
		if (target != null)
		{
			if (isEnabled) target.sprite2D = UICamera.IsHighlighted(gameObject) ? hoverSprite : normalSprite;
			else target.sprite2D = disabledSprite;
			target.MakePixelPerfect();
		}
	}

	void OnHover (bool isOver)
	{
		// While disabled, hover leaves the disabled sprite in place.
		if (isEnabled && target != null)
		{
			target.sprite2D = isOver ? hoverSprite : normalSprite;
			target.MakePixelPerfect();
		}
	}

	void OnPress (bool pressed)
	{
		if (pressed && target != null)
		{
			target.sprite2D = pressedSprite;
			target.MakePixelPerfect();
		}
		else UpdateImage();
	}
}
