// Replacement of the NGUI 2 widgets that the scripts call, written from those callers: state only,
// nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled, Filled }

	public string spriteName;
	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	float value;

	// Kept within 0 to 1.
	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp(value, 0f, 1f); } }
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
	public Vector2 pixelOffset;
}

public class UIInput : MonoBehaviour
{
	public string text = "";
	public bool selected;
}

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;

	// A click checks this box and unchecks the other checkboxes under the same parent.
	void OnClick()
	{
		if (transform.parent != null)
			foreach (UICheckbox box in transform.parent.GetComponentsInChildren<UICheckbox>())
				box.isChecked = false;
		isChecked = true;
	}
}
