// Stand-in of the engine's UI system, the canvases apart from the immediate-mode GUI: a button
// covers a rect of the screen; a tap let go on it calls what the scene wired to its onClick, and
// the frame's draw list shows it (Engine, before the OnGUI of that pass).
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		// Where it covers the screen (its RectTransform), in the 960x640 GUI pixels, origin top-left.
		public Rect rect;

		// What it shows.
		public string text;

		// Its onClick as the scene wires it: a script's method, by name, with an int argument. A copy
		// made by Instantiate calls the copy's script.
		public MonoBehaviour target;
		public string method;
		public int argument;
	}
}
