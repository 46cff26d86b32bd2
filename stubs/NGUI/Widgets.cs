// Stand-in for NGUI's widgets (UIRect, UIWidget, UISprite, UILabel, UITexture, UIPanel...): they keep their state, nothing draws.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	Color mColor = Color.white;
	/// <summary>
	/// Plain fields keep any size; NGUI's width and height never go below the widget's minimum.
	/// </summary>
	public int width = 100;
	public int height = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public Vector2 localSize { get { return new Vector2(width, height); } }

	// Snaps the widget to whole pixels; there is no sprite or glyph data to take a native size from.
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(System.MathF.Round(p.x), System.MathF.Round(p.y), System.MathF.Round(p.z));
	}
}

public class UIBasicSprite : UIWidget
{
	float mFill = 1f;
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName = "";
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
}

public class UILabel : UIWidget
{
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }

	// Unity's old Component.active, which the label's callers still use: it stands for its GameObject's.
	public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
}

public class UIAtlas : MonoBehaviour
{
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public int depth;
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// The clip region in the panel's own space: the base region moved by the scroll offset.
	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}

	// NGUI rebuilds its draw calls here; nothing draws in this stand-in.
	public void Update()
	{
	}
}
