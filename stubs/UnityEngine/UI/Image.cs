// Stand-in for the Unity engine: UI Image and RawImage.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		float m_FillAmount = 1f;

		public Sprite sprite { get; set; }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
	}

	public class RawImage : MaskableGraphic
	{
		Texture m_Texture;

		public Texture texture { get { return m_Texture; } set { m_Texture = value; SetVerticesDirty(); } }
		public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		// Sizes the rect to the texture's pixels within uvRect.
		public void SetNativeSize()
		{
			if (m_Texture == null || rectTransform == null) return;
			rectTransform.sizeDelta = new Vector2(m_Texture.width * uvRect.width, m_Texture.height * uvRect.height);
		}
	}
}
