// Stand-in for Unity's UI package (UnityEngine.UI): a text and a button whose onClick the host invokes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
