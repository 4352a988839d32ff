// Stands in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel, UIAtlas): their state, nothing drawn.
using System;
using UnityEngine;

/// <summary>What widgets and panels share: an alpha that tweens can drive.</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;
	public int width = 100;
	public int height = 100;
	[SerializeField] bool grayScale;

	public override float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	public Vector2 localSize { get { return new Vector2(width, height); } }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	/// <summary>Sizes the widget to its art's pixel size; art has no size here, so the size stays.</summary>
	public virtual void MakePixelPerfect()
	{
	}

	/// <summary>Shows the widget grayed out (the game's own addition to the widgets).</summary>
	public void GrayScale(bool isGray)
	{
		grayScale = isGray;
	}

	public bool IsGrayScale()
	{
		return grayScale;
	}

	protected string GrayText { get { return grayScale ? " gray" : ""; } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public Color effectColor = Color.black;
	public int fontSize = 16;
	public int spacingX;
	public int spacingY;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public override string ToString()
	{
		return "UILabel \"" + mText.Replace("\n", "\\n") + "\"";
	}
}

public class UISprite : UIWidget
{
	/// <summary>Not filled in as scene data: sprites name no atlas until a script gives one.</summary>
	[NonSerialized] public UIAtlas atlas;
	public string spriteName = "";
	public float fillAmount = 1f;

	public override string ToString()
	{
		return "UISprite sprite=" + spriteName + GrayText;
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Material material;

	public override string ToString()
	{
		return "UITexture tex=" + (mainTexture != null ? mainTexture.name : "none") + GrayText;
	}
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;

	public int depth;
	public Vector2 clipOffset;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}
}

/// <summary>A sprite atlas: sprites name their pictures in it; the pictures themselves are not here.</summary>
public class UIAtlas : MonoBehaviour
{
}
