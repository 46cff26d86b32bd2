// Stand-in for NGUI's controls (UIButton, UIButtonMessage, UIToggle, UISlider, UIGrid, UIScrollView, UICenterOnChild, SpringPanel, UICamera): plain, on the GameObject tree.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
}

public class UIButton : UIButtonColor
{
	internal bool mEnabled = true;
	string mNormal;

	// With a collider the state lives in it (as NGUI does); without one, in the button itself.
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider c = GetComponent<Collider>();
			return c != null ? c.enabled : mEnabled;
		}
		set
		{
			mEnabled = value;
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
		}
	}

	public string normalSprite
	{
		get
		{
			if (mNormal == null)
			{
				UISprite s = GetComponent<UISprite>();
				if (s != null) mNormal = s.spriteName;
			}
			return mNormal;
		}
		set
		{
			mNormal = value;
			UISprite s = GetComponent<UISprite>();
			if (s != null) s.spriteName = value;
		}
	}
}

// A click sends the function name to the target (the button itself when none), as the editor wired it.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled && !string.IsNullOrEmpty(functionName)) (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIToggle : UIWidgetContainer
{
	public bool value;

	void OnClick()
	{
		if (enabled) value = !value;
	}
}

public class UIProgressBar : UIWidgetContainer
{
	float mValue = 1f;
	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public int numberOfSteps;

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return System.MathF.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;
	public bool repositionNow;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow) Reposition();
	}

	// Lays the active children out in cells, row by row (or column by column), in child order or by name.
	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf) list.Add(t);
		}
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, cellHeight * -y, z)
				: new Vector3(cellWidth * y, cellHeight * -x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	// A drag of delta along the list: the panel moves and its clip offset follows, as NGUI's MoveRelative does.
	public void Scroll(float delta)
	{
		UIPanel panel = GetComponent<UIPanel>();
		panel.clipOffset = new Vector2(panel.clipOffset.x - delta, panel.clipOffset.y);
		transform.localPosition += new Vector3(delta, 0f, 0f);
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public GameObject centeredObject;

	void OnEnable()
	{
		Recenter();
	}

	// Finds the active child nearest the middle of the parent panel's clip region and springs the panel to it.
	public void Recenter()
	{
		UIPanel panel = null;
		for (Transform t = transform; t != null && panel == null; t = t.parent) panel = t.GetComponent<UIPanel>();
		if (panel == null) return;

		Transform pt = panel.transform;
		Vector4 clip = panel.finalClipRegion;
		Vector3 center = new Vector3(clip.x, clip.y, 0f);
		Transform best = null;
		Vector3 bestPos = Vector3.zero;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform c = transform.GetChild(i);
			if (!c.gameObject.activeSelf) continue;
			Vector3 p = c.localPosition;
			for (Transform t = c.parent; t != null && t != pt; t = t.parent)
			{
				Vector3 s = t.localScale, o = t.localPosition;
				p = new Vector3(p.x * s.x + o.x, p.y * s.y + o.y, p.z * s.z + o.z);
			}
			float d = (p.x - center.x) * (p.x - center.x) + (p.y - center.y) * (p.y - center.y);
			if (d < min)
			{
				min = d;
				best = c;
				bestPos = p;
			}
		}
		centeredObject = best != null ? best.gameObject : null;
		if (best == null) return;

		Vector3 to = pt.localPosition;
		to.x -= bestPos.x - center.x;
		to.y -= bestPos.y - center.y;
		SpringPanel.Begin(panel.gameObject, to, springStrength);
	}
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	// Eases the panel towards the target; the clip offset moves the other way so the clip region stays put.
	void Update()
	{
		Vector3 before = transform.localPosition;
		float k = 1f - (float)System.Math.Exp(-strength * RealTime.deltaTime);
		Vector3 after = before + (target - before) * k;
		if ((target - after).sqrMagnitude < 0.0001f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset = new Vector2(panel.clipOffset.x - (after.x - before.x), panel.clipOffset.y - (after.y - before.y));
	}
}

public class UICamera : MonoBehaviour
{
	// Delivers a UI event (OnClick, OnPress, OnSelect, OnDrag...) to the scripts on an object, as a touch on it would.
	// An inactive object or a disabled button receives nothing, like one the touch ray cannot hit.
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		Collider c = go.GetComponent<Collider>();
		if (c != null && !c.enabled) return;
		UIButton b = go.GetComponent<UIButton>();
		if (b != null && !b.mEnabled) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
