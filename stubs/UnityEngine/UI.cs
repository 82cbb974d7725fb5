// Stand-in for the Unity engine: the UI components (plain state that the scripts write and tests read).
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		float fill = 1;
		/// <summary>Clamped to 0..1, as in Unity.</summary>
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public class Selectable : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable { }

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class Slider : Selectable
	{
		public float value { get; set; }
	}
}
