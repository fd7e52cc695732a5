// Stand-in for the NGUI widgets and helpers that the game calls. Nothing is drawn: panels,
// widgets, labels and textures only hold their alpha and text for the player's "show".
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
}

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
}

public class UISlicedSprite : UIWidget
{
	public enum Type { Sliced, Tiled }

	public virtual Type type { get { return Type.Sliced; } }
}

public static class NGUITools
{
	/// <summary>
	/// Activating shows the object and everything under it; deactivating hides the object.
	/// </summary>
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
		if (state)
			foreach (Transform child in go.transform)
				SetActive(child.gameObject, true);
	}
}
