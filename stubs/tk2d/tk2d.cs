// Stands in for 2D Toolkit (tk2d), a renderer: nothing is drawn; each keeps what is set on it.
using UnityEngine;

public class tk2dFontData : Object { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Vector3 scale = Vector3.one;
	public tk2dFontData font;
	public Color color;

	public void Commit () { }
}

public class tk2dSprite : MonoBehaviour
{
	public Color color;
	internal string spriteName;

	public void SetSprite (string name) { spriteName = name; }
}

public class tk2dSlicedSprite : MonoBehaviour
{
	public Vector2 dimensions;
	public Color color;
}

public class tk2dButton : MonoBehaviour { }
