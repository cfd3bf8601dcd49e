/*
 * Turns emoticon codes in a chat line into sprites laid over blank space in an NGUI label.
 * ShowEmotionLabel passes the text to CutAndShowEmotionLabel, which handles one #e code per pass.
 * For each code, GenEmotionLabel clones the face template and measures it, and GenBlankString
 * swaps the code for spaces, lays the label out again and reads back character positions.
 * m_spriteList holds one EmotionData per placed sprite, with the last entry being the one in
 * progress, and m_newEmotionText carries the rebuilt text between steps. SortAllSprite finally
 * gives sprites on a shared line one height.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatLabel :UILabel
{
    /// <summary>
    /// Set to this label by ShowEmotionLabel; the layout helpers read and write text through it.
    /// </summary>
    public UILabel MyLabel;
    public Transform face;
    /// <summary>
    /// Kept across ShowEmotionLabel calls. Only CleanFace, which also destroys the sprites, or
    /// ClearSpriteList empties it.
    /// </summary>
    private readonly List<EmotionData> m_spriteList = new List<EmotionData>();
    /// <summary>
    /// lastIndex and lastScale carry GenCarriageReturn's state from one emoticon to the next.
    /// ShowEmotionLabel does not reset them.
    /// </summary>
    private int lastIndex = 0;
    private int lastScale = 1;
    private string m_newEmotionText = string.Empty;
    public void ShowEmotionLabel(string info, Transform faceGameObject)
    {
        MyLabel = this;
        text = info;
        face = faceGameObject;
        m_newEmotionText = string.Empty;
        // Reads the text back through the label and rebuilds it code by code. The final text, with
        // blanks in place of placed codes, goes back into the label before shared-line sprites are
        // aligned.
        string str = MyLabel.text;
        CutAndShowEmotionLabel(str);
        MyLabel.text = m_newEmotionText;
        MyLabel.UpdateNGUIText();
        SortAllSprite();
    }

    public void CleanFace()
    {
        if(m_spriteList==null)
            return;
        if (m_spriteList.Count == 0)
        {
            return;
        }
        int size = m_spriteList.Count;
        for (int i = 0; i < size; i++)
        {
            UnityEngineExtends.DestroyImmediateObj(m_spriteList[i].go);
        }
        ClearSpriteList();
    }

    public void ClearSpriteList()
    {
        if(m_spriteList==null)
            return;
        m_spriteList.Clear();
    }

    void CutAndShowEmotionLabel(string str)
    {
        // Each pass rescans the whole rebuilt text. This works because every handled code has
        // already been turned into blanks or removed. Recursion ends when no complete code is
        // left.
        EmotionData data = GetEmotionData(str);
        if (data != null)
        {
            m_spriteList.Add(data);
            string left = str.Substring(0, data.end_index);
            // left keeps the code itself. GenEmotionLabel swaps it for blanks (or drops it when no
            // sprite can be made) and stores the result in m_newEmotionText before right is appended.
            string right = str.Substring(data.end_index);
            GenEmotionLabel(data, left);
            m_newEmotionText += right;
            CutAndShowEmotionLabel(m_newEmotionText);
        }
        else
        {
            m_newEmotionText = str;
        }
    }

    void GenEmotionLabel(EmotionData emoData, string tramString)
    {
        var go = CreateEmotionSprite(emoData);
        // When no sprite can be made, the entry is dropped and the text is cut back to just before
        // the code, so the code's five characters vanish from the output.
        if (!go)
        {
            m_spriteList.RemoveAt(m_spriteList.Count - 1);
            m_newEmotionText = tramString.Substring(0, emoData.start_index);
            return;
        }
        // Size comes from the sprite's bounds in the label's space, divided by the sprite's own
        // scale. CreateEmotionSprite set that scale to the inverse of the label's scale.
        float width =
            NGUIMath.CalculateRelativeWidgetBounds(gameObject.transform, go.transform, true, true).size.x /
            go.transform.localScale.x;         //计算sprite宽
        float height =
            NGUIMath.CalculateRelativeWidgetBounds(gameObject.transform, go.transform, true, true).size.y /
            go.transform.localScale.y;           //计算sprite高
        Vector3 position = CalcuEmotionSpritePosition(tramString, emoData.start_index, width, height);
        PlaceEmotionSprite(go, position);
        m_spriteList[m_spriteList.Count - 1].go = go;
    }

    int GenCarriageReturn(BetterList<Vector3> vectList, BetterList<int> indexList, ref string str,int startIndex,float spriteHeight,bool isWrap)
    {
        float height = MyLabel.fontSize * gameObject.transform.localScale.x; //当前文本高度
        // Extra text lines the sprite spans. Example: fontSize 20, label scale 1 and a sprite 45
        // high give ceil(2.25) - 1 = 2.
        int scale = Mathf.CeilToInt(spriteHeight / height)-1;           //表情行数
        // If this character shares a line with lastIndex, only the excess over lastScale is added
        // and lastScale grows to the larger count; otherwise lastScale starts over at this count.
        if (CheckIfSameLine(vectList,  indexList,  startIndex,lastIndex))              //上一个相同，则不需要+1
        {
            if (lastScale < scale)
            {
                scale -= lastScale;
                lastScale = scale + lastScale;
            }
            else
            {
                scale = 0;
            }
        }
        else            //不同行，则更新不需要+1行数
        {
            lastScale = scale;            
        }
        lastIndex = startIndex;
        string ulFirst = string.Empty;
        for (int i = 0; i < scale; i++)
        {
            lastIndex++;
        }
        // GenBlankString passes isWrap true, so from there this branch is skipped.
        if (!isWrap && scale > 0)         //新起行
        {
            scale++;
            lastIndex++;
            lastScale++;
        }

        // ulFirst is empty, so str comes back unchanged. FindLineFirstIndex returns at least 1,
        // which keeps the insert position at 0 or more.
        str = str.Insert(FindLineFirstIndex(vectList,indexList,startIndex) - 1, ulFirst);
        // GenBlankString adds this line count to the character index it uses to pick the sprite's
        // position.
        return scale;
    }

    Vector3 CalcuEmotionSpritePosition(string str, int startIndex, float spriteWidth, float spriteHeight)     //计算表情位置
    {
        Vector3 position = GenBlankString(str, startIndex, spriteWidth, spriteHeight);
        return position;
    }

    Vector3 GenBlankString(string str, int startIndex, float spriteWidth, float spriteHeight)
    {
        int index = startIndex;
        BetterList<Vector3> verts;
        BetterList<int> indices;
        // ateng is the code itself, since the string passed in ends at the code's end. It is
        // replaced with blanks, and the label is laid out again to find where they land.
        string ateng = str.Substring(startIndex);
        // Example: a sprite 32 wide needs ceil(32 / 6) = 6 blanks.
        int count = CaculateBlankNeed(spriteWidth);
        str = str.Replace(ateng, GenBlank(count));
        UpdateCharacterPosition(str, out verts, out indices);
        // If the character at startIndex and the one just after the blanks sit on different lines,
        // the blanks wrapped, so the target index moves forward by one.
        bool isWrap = NeedWrap(verts, indices, startIndex, (startIndex + count));       //新起一行角标不变
        if (isWrap)                 //不同行index+1
        {
            index += 1;
            UpdateCharacterPosition(str, out verts, out indices);
        }
        int scale = GenCarriageReturn(verts, indices, ref str, index, spriteHeight, true);
        index += scale;
        m_newEmotionText = str;
        UpdateCharacterPosition(str, out verts, out indices);
        // line_index is the number of line runs in the laid-out text minus lastScale;
        // SortAllSprite groups sprites by this value.
        m_spriteList[m_spriteList.Count - 1].line_index = CalcuLineIndex(verts, indices, startIndex) - lastScale;
        Vector3 position;
        // After a wrap, the sprite takes the first character's x and the target character's y;
        // otherwise it takes the target character's position.
        if (isWrap)                //换行位置
        {
            Vector3 addS = verts[0];
            position = new Vector3(addS.x,verts[GetIndexFormIndices(index, indices)].y,verts[0].z);
        }
        else
        {
            position = verts[GetIndexFormIndices(index, indices)];
        }
        return position;

    }

    Transform CreateEmotionSprite(EmotionData data)             //抠图
    {
        // Returns null when there is no template or cloning fails; GenEmotionLabel then drops the
        // code.
        if (face == null) return null;
        Transform emotionSpriteTransform = face.transform.InstantiateObj();
        if (emotionSpriteTransform == null)
            return null;
        emotionSpriteTransform.transform.parent = gameObject.transform;
        UISprite sp = emotionSpriteTransform.GetComponent<UISprite>();
        sp.depth = depth;
        sp.spriteName = data.sprite_name;
        sp.MakePixelPerfect();
        sp.pivot = UIWidget.Pivot.BottomLeft;
        // The inverse of the label's scale cancels the parent's scale, so the sprite's world scale
        // is 1. It sits at 5000,5000 until PlaceEmotionSprite moves it.
        float scale = 1 / gameObject.transform.localScale.x;
        emotionSpriteTransform.transform.localScale = new Vector3(scale, scale, scale);
        emotionSpriteTransform.transform.localPosition = new Vector3(5000, 5000, 0);
        return emotionSpriteTransform;
    }

    void PlaceEmotionSprite(Transform go, Vector3 position)
    {
        // The sprite is placed at its character's position, whose y is the middle of that
        // character's line. SortAllSprite aligns sprites that share a line.
        var newPos = position;
        go.transform.localPosition = newPos;
        m_spriteList[m_spriteList.Count - 1].pos = newPos;
    }

    EmotionData GetEmotionData(string text)
    {
        EmotionData data = null;
        const string EMOTIONKEY = "#e";   //表情key
        int start = text.IndexOf(EMOTIONKEY);
        // A code is #e plus three characters. Example: in hi#e012!, start is 2, sprite_name is 012
        // and end_index is 7. A #e with fewer than three characters after it stays as text.
        if (start != -1 && start + 5 <= text.Length)
        {
            data = new EmotionData();
            data.start_index = start;
            data.sprite_name = text.Substring(start + 2, 3);
            data.end_index = start + 5;                         //#exxx
        }
        return data;
    }

    /// <summary>
    /// indices maps each vertex slot to its character index. An index that isn't found falls back
    /// to slot 0, the first character.
    /// </summary>
    int GetIndexFormIndices(int index, BetterList<int> list)              //角标相当于现实的index
    {
        for (int i = 0; i < list.size; i++)                             //这里index是character的index
        {
            if (list[i] == index)
            {
                return i;
            }
        }
        return 0;
    }

    int CaculateBlankNeed(float spriteWidth)
    {
        int needBlankCount = Mathf.CeilToInt(spriteWidth / 6);            //需要的空格数   ,中文空格为3
        return needBlankCount;

    }
    string GenBlank(int count)
    {
        string str = string.Empty;
        for (int i = 0; i < count; i++)
        {
            str += " ";
        }
        return str;
    }

    /// <summary>
    /// True when the two characters' vertices differ in y, that is, when they are on different
    /// lines.
    /// </summary>
    bool NeedWrap(BetterList<Vector3> vecList, BetterList<int> indicList, int startIndex, int endIndex)
    {
        int first = GetIndexFormIndices(startIndex, indicList);
        int second = GetIndexFormIndices(endIndex, indicList);
        Vector3 firstPoint = vecList[first];
        Vector3 secondPoint = vecList[second];
        return (firstPoint.y == secondPoint.y) ? false : true;
    }
    /// <summary>
    /// 检查两个字符段是否同行
    /// </summary>
    /// <param name="vecList"></param>
    /// <param name="indicList"></param>
    /// <param name="firstIndex"></param>
    /// <param name="SecondIndex"></param>
    /// <returns></returns>
    bool CheckIfSameLine(BetterList<Vector3> vecList, BetterList<int> indicList, int firstIndex, int SecondIndex)
    {
        int first = GetIndexFormIndices(firstIndex, indicList);
        int second = GetIndexFormIndices(SecondIndex, indicList);

        Vector3 firstPoint = vecList[first];

        return firstPoint.y == vecList[second].y;
    }
    /// <summary>
    /// 找每行第一个字
    /// </summary>
    /// <param name="vecList"></param>
    /// <param name="indicList"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    int FindLineFirstIndex(BetterList<Vector3> vecList, BetterList<int> indicList, int index)
    {
        // Walks back one character at a time while the previous vertex shares the same y. Slots 0
        // and 1 end the walk with 1.
        int first = GetIndexFormIndices(index, indicList);

        if (first > 1)
        {
            Vector3 firstPoint = vecList[first];
            if (firstPoint.y == vecList[first - 1].y)
            {
                index = FindLineFirstIndex(vecList, indicList, index - 1);
            }
            else
            {
                return index;
            }
        }
        else
        {
            return 1;
        }
        return index;
    }

    /// <summary>
    /// Counts changes in y across all vertices, starting from 0, so the result depends only on
    /// vecList: the number of line runs in the text.
    /// </summary>
    int CalcuLineIndex(BetterList<Vector3> vecList, BetterList<int> indicList, int index)
    {
        int first = GetIndexFormIndices(index, indicList);
        int line = 0;
        float currVec = 0;
        for (int i = 0; i < vecList.size; i++)
        {
            if (currVec != vecList[i].y)                //不在同一行
            {
                line++;
                currVec = vecList[i].y;
            }
        }
        return line;
    }

    /// <summary>
    /// True when the character's vertex has a different y than the one before it; slots 0 and 1
    /// give false.
    /// </summary>
    bool CheckIfIsLineFirstCharacter(BetterList<Vector3> vecList, BetterList<int> indicList, int index)
    {
        int first = GetIndexFormIndices(index, indicList);

        if (first > 1)
        {
            Vector3 firstPoint = vecList[first];
            return (firstPoint.y != vecList[first - 1].y);
        }
        return false;
    }

    /// <summary>
    /// Walks from the last entry back. When several sprites share a line_index, each earlier one
    /// copies the y of the one after it, so all of them end at the last one's height.
    /// </summary>
    void SortAllSprite()
    {
        //表情非同一行，表情文本为5字，保证每句话某一行只显示一个表情
        for (int j = m_spriteList.Count - 1; j > 0; j--)
        {
            if (m_spriteList[j].line_index == m_spriteList[j - 1].line_index)
            {
                m_spriteList[j - 1].pos.y = m_spriteList[j].pos.y;
                m_spriteList[j - 1].go.transform.localPosition = m_spriteList[j - 1].pos;
            }
        }
    }

    void UpdateCharacterPosition(string str, out BetterList<Vector3> verts, out BetterList<int> indices)
    {
        // Setting the text and calling UpdateNGUIText prepare NGUIText with this label's settings
        // before it computes approximate positions for str. The label's text is left as str.
        MyLabel.text = str;
        MyLabel.UpdateNGUIText();
        BetterList<Vector3> verts1 = new BetterList<Vector3>();
        BetterList<int> indices1 = new BetterList<int>();
        NGUIText.PrintApproximateCharacterPositions(str, verts1, indices1);
        verts = verts1;
        indices = indices1;
    }
}

/// <summary>
/// One placed emoticon. start_index and end_index bound its code in the text, pos keeps only the x
/// and y where its sprite went, and line_index is the value SortAllSprite groups by.
/// </summary>
class EmotionData
{
    public Vector2 pos;
    public Transform go;
    public int line_index;
    public int end_index;
    public string sprite_name;
    public int start_index;
}
