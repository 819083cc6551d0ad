// Stand-in for Unity's UI (namespace UnityEngine.UI): Text, Image and Slider hold their values; nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		float fill = 1;

		// Clamped to 0..1, as in Unity.
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Slider : Behaviour {
		public float value;
	}
}
