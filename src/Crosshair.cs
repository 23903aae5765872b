using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The crosshair's Image turns green on a target and back to its own colour otherwise.
/// </summary>
public class Crosshair : MonoBehaviour {

	public static Crosshair myScript;

	private Image _image;
	private Color _defaultColor;

	void Awake()
	{
		myScript = this;
		_image = GetComponent<Image>();
		_defaultColor = _image.color;
	}

	public void ApplyColor(bool _onTarget)
	{
		_image.color = _onTarget ? Color.green : _defaultColor;
	}
}
