using UnityEngine;

/// <summary>
/// A tappable object: raises Click when the engine reports a tap on it.
/// </summary>
public class Button : MonoBehaviour
{
	public delegate void ClickHandler(Button button, Vector3 pointer);

	public event ClickHandler Click;

	private void
	OnMouseUpAsButton()
	{
		if (Click != null)
		{
			Click(this, Input.mousePosition);
		}
	}
}
