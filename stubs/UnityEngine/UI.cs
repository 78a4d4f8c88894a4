// Stand-in for the Unity engine's UI components: the values the HUD scripts set.
namespace UnityEngine.UI
{
	public class Text : Component {
		public string text;
	}

	public class Slider : Component {
		public float value;
	}
}
