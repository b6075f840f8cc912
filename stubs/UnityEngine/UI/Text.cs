// Stand-in for the Unity engine: UI Text (plain layout: wide characters are fontSize across, others half).
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		string m_Text = "";

		public string text { get { return m_Text; } set { m_Text = value ?? ""; SetVerticesDirty(); } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public TextAnchor alignment { get; set; }

		float CharWidth(char c) { return c == '\n' ? 0f : c >= 0x2E80 ? fontSize : fontSize * 0.5f; }

		public float preferredWidth
		{
			get
			{
				float best = 0f, line = 0f;
				foreach (char c in m_Text)
				{
					line = c == '\n' ? 0f : line + CharWidth(c);
					if (line > best) best = line;
				}
				return best;
			}
		}

		/// <summary>
		/// Each line counts as exactly fontSize high, with no line spacing or font metrics, whereas
		/// Unity measures the text through the font.
		/// </summary>
		public float preferredHeight { get { return m_Text.Length == 0 ? 0f : m_Text.Split('\n').Length * fontSize; } }

		// One quad (4 vertices, clockwise from top-left) per character of text, newlines included.
		protected override void OnFillVBO(List<UIVertex> vbo)
		{
			float x = 0f, top = 0f;
			Color32 c = color;
			foreach (char ch in m_Text)
			{
				float w = CharWidth(ch);
				AddVert(vbo, x, top, c);
				AddVert(vbo, x + w, top, c);
				AddVert(vbo, x + w, top - fontSize, c);
				AddVert(vbo, x, top - fontSize, c);
				x += w;
				if (ch == '\n') { x = 0f; top -= fontSize; }
			}
		}

		static void AddVert(List<UIVertex> vbo, float x, float y, Color32 c)
		{
			UIVertex v = new UIVertex();
			v.position = new Vector3(x, y, 0f);
			v.color = c;
			vbo.Add(v);
		}
	}
}
