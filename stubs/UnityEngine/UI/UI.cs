// Stand-in for Unity's UI (not Unity's code): Image, Text and Button as the scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Behaviour
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();

			public void AddListener(Action call) => listeners.Add(call);

			public void Invoke()
			{
				foreach (Action call in listeners) call();
			}
		}
	}
}
