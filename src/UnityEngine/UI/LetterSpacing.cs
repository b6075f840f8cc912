/*
 * Widens or narrows the gaps between the characters of a Text on the same GameObject by shifting
 * each glyph's four-vertex quad sideways. Changing spacing marks the graphic's vertices dirty, so
 * the UI rebuilds the mesh and calls ModifyVertices with the new value. Left, centre and right
 * alignment are kept by shifting each line back by a share of its added width.
 */
namespace UnityEngine.UI
{
    using System.Collections.Generic;

    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseVertexEffect
    {
        [SerializeField]
        private float m_spacing = 0.0f;

        protected LetterSpacing()
        { }

        public float spacing
        {
            get { return m_spacing; }
            set
            {
                // Skipping equal values avoids an unneeded mesh rebuild.
                if (m_spacing == value)
                    return;
                m_spacing = value;

                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public override void ModifyVertices(List<UIVertex> verts)
        {
            if (!IsActive())
                return;

            Text text = GetComponent<Text>();
            if (text == null)
            {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }

            // Splitting on '\n' makes the spacing start again from zero on each line.
            string[] lines = text.text.Split('\n');

            //字符间的间隔
            Vector3 pos;
            // Spacing is a percentage of font size, so spacing 10 at size 30 puts 3 units between
            // characters.
            float div = spacing * text.fontSize / 100.0f;
            //用于存放左偏移值
            float alignmentFactor = 0.0f;
            int glyphIdx = 0;
            switch (text.alignment)
            {
                case TextAnchor.UpperLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.LowerLeft:
                    alignmentFactor = 0.0f;
                    break;
                case TextAnchor.UpperCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.LowerCenter:
                    alignmentFactor = 0.5f;
                    break;
                case TextAnchor.UpperRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.LowerRight:
                    alignmentFactor = 1.0f;
                    break;
            }

            //遍历每一行Text
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                // Example: a three-character line with div 3 and centre alignment has totalOffset
                // 3, so its glyphs move by -3, 0 and +3; right alignment gives -6, -3 and 0.
                float totalOffset = (line.Length - 1) * div * alignmentFactor;

                for (int j = 0; j < line.Length; j++)
                {
                    int idx1 = glyphIdx * 4;

                    int idx2 = glyphIdx * 4 + 1;
                    int idx3 = glyphIdx * 4 + 2;
                    int idx4 = glyphIdx * 4 + 3;
                    // Stops when the vertex list holds fewer quads than the string has characters.
                    if (idx4 > verts.Count - 1)
                        return;
                    //获取每一个字符顶点容器
                    UIVertex v1 = verts[idx1];
                    UIVertex v2 = verts[idx2];
                    UIVertex v3 = verts[idx3];
                    UIVertex v4 = verts[idx4];

                    pos = Vector3.right * (div * j - totalOffset);
                    v1.position += pos;
                    v2.position += pos;
                    v3.position += pos;
                    v4.position += pos;
                    verts[idx1] = v1;
                    verts[idx2] = v2;
                    verts[idx3] = v3;
                    verts[idx4] = v4;
                    glyphIdx++; //moves 4 verts
                }
                glyphIdx++; //Skip the last character of the previous line (It's an extra \n character)
            }
        }
    } 
}
