// Stand-in for Unity's UI (UnityEngine.UI): a button, an image whose sprite can be overridden and a
// text, each printing a line when what it shows changes.
namespace UnityEngine.UI {

	public class Button : MonoBehaviour {
	}

	public class Image : MonoBehaviour {

		Sprite shown;

		public Sprite overrideSprite {
			get { return shown; }
			set { UnityPlayer.Show(ref shown, value, "[sprite] " + name + ": " + value?.name); }
		}
	}

	public class Text : MonoBehaviour {

		string shown = "";

		public string text {
			get { return shown; }
			set { UnityPlayer.Show(ref shown, value, "[text] " + name + ": " + value); }
		}
	}
}
