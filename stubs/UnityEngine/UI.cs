// Stand-in for the Unity engine (UnityEngine): uGUI (UnityEngine.UI); nothing is drawn.
namespace UnityEngine.UI;

/// <summary>
/// Fake uGUI components only hold values; SetNativeSize does nothing, while Unity resizes to the
/// sprite.
/// </summary>
public abstract class Graphic : MonoBehaviour
{
	public virtual Color color { get; set; } = Color.white;
	public RectTransform rectTransform => transform as RectTransform;
}

public class Image : Graphic
{
	float fill = 1;
	public Sprite sprite { get; set; }
	public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	public void SetNativeSize() { }
}

public class Text : Graphic
{
	public virtual string text { get; set; } = "";
}

public class Selectable : MonoBehaviour
{
	public bool interactable { get; set; } = true;
}

public class Button : Selectable
{
	public class ButtonClickedEvent : Events.UnityEvent { }
	public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
}

public class Slider : Selectable
{
	float v;
	public float value { get => v; set => v = Mathf.Clamp01(value); }
}
