// Stand-in for the tk2d sprite plug-in: sprites and text meshes keep what is set on them (sprite
// name, text, colour) so it stays readable; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color( 1, 1, 1, 1 );
	public string spriteName;

	public void SetSprite( string name ){
		spriteName = name;
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = new Color( 1, 1, 1, 1 );
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
