/*
 * A sliced sprite whose type always reports Tiled, even in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite 
{
	public override Type type
	{
		get
		{
			return Type.Tiled;
		}
	}
}
