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
                // Skipping equal values avoids a needless mesh rebuild.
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

            string[] lines = text.text.Split('\n');

            //字符间的间隔
            Vector3 pos;
            // Example: spacing 10 at font size 30 moves each letter 3 units further than the one
            // before.
            float div = spacing * text.fontSize / 100.0f;
            //用于存放左偏移值
            float letterOffset = 0.0f;
            int alignOffset = 0;
            switch (text.alignment)
            {
                case TextAnchor.UpperLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.LowerLeft:
                    letterOffset = 0.0f;
                    break;
                case TextAnchor.UpperCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.LowerCenter:
                    letterOffset = 0.5f;
                    break;
                case TextAnchor.UpperRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.LowerRight:
                    letterOffset = 1.0f;
                    break;
            }

            //遍历每一行Text
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                // Shifts the line back by the alignment fraction of its total spread, so centred
                // or right-aligned text keeps its anchor. A centred 5-letter line with div 3 moves
                // back 6.
                float totalOffset = (line.Length - 1) * div * letterOffset;

                for (int j = 0; j < line.Length; j++)
                {
                    // Assumes four vertices per character of text.text, in order, with newlines
                    // included.
                    int index = alignOffset * 4;

                    int v2 = alignOffset * 4 + 1;
                    int v3 = alignOffset * 4 + 2;
                    int v4 = alignOffset * 4 + 3;
                    // Stops once the mesh holds fewer quads than there are characters.
                    if (v4 > verts.Count - 1)
                        return;
                    //获取每一个字符顶点容器
                    UIVertex v1 = verts[index];
                    UIVertex v2_ = verts[v2];
                    UIVertex v3_ = verts[v3];
                    UIVertex v4_ = verts[v4];

                    pos = Vector3.right * (div * j - totalOffset);
                    v1.position += pos;
                    v2_.position += pos;
                    v3_.position += pos;
                    v4_.position += pos;
                    verts[index] = v1;
                    verts[v2] = v2_;
                    verts[v3] = v3_;
                    verts[v4] = v4_;
                    alignOffset++; //moves 4 verts
                }
                alignOffset++; //Skip the last character of the previous line (It's an extra \n character)
            }
        }
    } 
}
