// Small replacement for the NGUI 3 widgets that src uses (labels, inputs, sprites, textures, grids,
// panels, buttons, scroll views): called members only, holding their values; nothing is drawn.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIWidget : UIRect
{
	[SerializeField] Color widgetColor = Color.white;
	[SerializeField] int widgetWidth = 100;
	[SerializeField] int widgetHeight = 100;
	public Color color { get { return widgetColor; } set { widgetColor = value; } }
	public int width { get { return widgetWidth; } set { widgetWidth = value; } }
	public int height { get { return widgetHeight; } set { widgetHeight = value; } }
	public virtual Texture mainTexture { get { return null; } set { } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public string text { get { return mText; } set { mText = value; } }
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = "";
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	public override Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UIInput : MonoBehaviour
{
	[SerializeField] string mValue = "";
	public string value { get { return mValue; } set { mValue = value ?? ""; } }
}

/// <summary>Lays its children out when asked; here only the request flag is kept and cleared.</summary>
public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
	void Update() { repositionNow = false; }
}

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}

public class UIPanel : UIRect
{
	[SerializeField] Vector2 mClipOffset;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
	public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }
}

public class UIButtonColor : MonoBehaviour
{
	[SerializeField] Color mDefaultColor = Color.white;
	public Color defaultColor { get { return mDefaultColor; } set { mDefaultColor = value; } }
}

public class UIButton : UIButtonColor { }

/// <summary>A vertical scroll view.</summary>
public class UIScrollView : MonoBehaviour
{
	/// <summary>
	/// These are fixed here; in NGUI they follow the view's movement setting and the size of its
	/// content.
	/// </summary>
	public bool canMoveHorizontally { get { return false; } }
	public bool canMoveVertically { get { return true; } }
}

public class UICenterOnChild : MonoBehaviour
{
	public Transform centeredObject;
	/// <summary>
	/// Only the target is recorded; NGUI also springs the panel so that the target ends up centred.
	/// </summary>
	public void CenterOn(Transform target) { centeredObject = target; }
}

/// <summary>Moves the panel to the target at once (no animation).</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		var sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		go.transform.localPosition = pos;
		return sp;
	}
}

public static class NGUITools
{
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go == null ? null : go.GetComponentInParent<T>();
	}
}
