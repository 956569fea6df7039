// Stand-ins for NGUI's widgets (the NGUI package cannot be had here): labels, sprites, textures and
// buttons as plain state that the host's screen prints; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public virtual float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int depth, width = 100, height = 100;
	public override float alpha { get { return color.a; } set { color.a = value; } }
	/// <summary>As NGUI's: a widget has no texture of its own, and only a widget that draws one (UITexture) takes one.</summary>
	public virtual Texture mainTexture { get { return null; } set { throw new System.NotImplementedException(GetType() + " has no mainTexture setter"); } }
}

public class UILabel : UIWidget
{
	public enum Overflow { ResizeFreely }
	public string text = "";
	public Color effectColor = Color.black;
	public Overflow overflowMethod;
}

public class UIAtlas : MonoBehaviour
{
	/// <summary>The atlas's blank texture.</summary>
	public Texture texture = new Texture2D(2, 2);
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public UIAtlas atlas;
	/// <summary>As NGUI's: the atlas's texture, while it has an atlas.</summary>
	public override Texture mainTexture { get { return atlas != null ? atlas.texture : null; } }
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	public override Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public GameObject tweenTarget;
	public Color defaultColor = Color.white, hover = Color.white, pressed = Color.white, disabledColor = Color.gray;
	public string normalSprite, pressedSprite, disabledSprite;
	bool disabled;

	public bool isEnabled { get { return enabled && !disabled; } set { disabled = !value; } }

	/// <summary>NGUI's click: the button runs its onClick list while it is enabled.</summary>
	void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}
