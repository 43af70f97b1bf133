// Stand-in for Unity's UI (UnityEngine.UI): a button, an image whose sprite can be overridden and a
// text, each printing a line when what it shows changes.
namespace UnityEngine.UI {

	public class Button : MonoBehaviour {
	}

	public class Image : MonoBehaviour {

		Sprite shown;

		public Sprite overrideSprite {
			get { return shown; }
			set {
				if (shown != value)
					UnityPlayer.Print("[sprite] " + name + ": " + value?.name);
				shown = value;
			}
		}
	}

	public class Text : MonoBehaviour {

		string shown = "";

		public string text {
			get { return shown; }
			set {
				if (shown != value)
					UnityPlayer.Print("[text] " + name + ": " + value);
				shown = value;
			}
		}
	}
}
