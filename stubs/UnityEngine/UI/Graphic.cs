// Stand-in for the Unity engine: UI Graphic, MaskableGraphic, UIVertex and the vertex effects (BaseVertexEffect, Shadow, Outline).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
		public Vector2 uv0;
	}

	// Nothing draws: the mesh a Graphic would send to the canvas is built when read (vertices),
	// its own vertices first and then every vertex effect on the object in component order.
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : UIBehaviour
	{
		Color m_Color = Color.white;

		public virtual Color color { get { return m_Color; } set { m_Color = value; SetVerticesDirty(); } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }

		public virtual void SetVerticesDirty() { }

		protected virtual void OnFillVBO(List<UIVertex> vbo) { }

		public List<UIVertex> vertices
		{
			get
			{
				List<UIVertex> verts = new List<UIVertex>();
				OnFillVBO(verts);
				foreach (BaseVertexEffect effect in GetComponents<BaseVertexEffect>())
					effect.ModifyVertices(verts);
				return verts;
			}
		}
	}

	public class MaskableGraphic : Graphic
	{
	}

	public abstract class BaseVertexEffect : UIBehaviour
	{
		protected Graphic graphic { get { return GetComponent<Graphic>(); } }

		public abstract void ModifyVertices(List<UIVertex> verts);
	}

	// Puts a copy of the mesh, moved by effectDistance and tinted effectColor, under the original.
	public class Shadow : BaseVertexEffect
	{
		public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);

		public override void ModifyVertices(List<UIVertex> verts)
		{
			if (!IsActive()) return;
			List<UIVertex> original = new List<UIVertex>(verts);
			verts.Clear();
			AddCopy(verts, original, effectDistance.x, effectDistance.y);
			verts.AddRange(original);
		}

		protected void AddCopy(List<UIVertex> verts, List<UIVertex> original, float x, float y)
		{
			foreach (UIVertex v in original)
			{
				UIVertex s = v;
				s.position += new Vector3(x, y, 0f);
				Color32 c = effectColor;
				c.a = (byte)(c.a * v.color.a / 255);
				s.color = c;
				verts.Add(s);
			}
		}
	}

	// Four shadow copies, one toward each diagonal.
	public class Outline : Shadow
	{
		public override void ModifyVertices(List<UIVertex> verts)
		{
			if (!IsActive()) return;
			List<UIVertex> original = new List<UIVertex>(verts);
			verts.Clear();
			float x = effectDistance.x, y = effectDistance.y;
			AddCopy(verts, original, x, y);
			AddCopy(verts, original, x, -y);
			AddCopy(verts, original, -x, y);
			AddCopy(verts, original, -x, -y);
			verts.AddRange(original);
		}
	}
}
