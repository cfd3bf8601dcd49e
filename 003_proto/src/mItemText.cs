/*
 * Fills a text list with a batch of lines, then steps a scroll bar through them on a timer, one
 * step per waitTime seconds, and jumps back to the top after reaching the end. AddText should run
 * before StartMoveText, so that lineNum, which the coroutine reads, holds the line count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mItemText : MonoBehaviour {
    public UITextList mTextList;
    public UIScrollBar mScrollBar;
    public float waitTime = 1.0f;
    private int lineNum = 0;

    /// <summary>
    /// Scroll direction state: 1 means stepping down, 0 means the next tick resets the bar to the
    /// top.
    /// </summary>
    private float target = 0;
    private bool move = false;

    public void AddText(string[] str)
    {
        if (null == mTextList)
        {
            // Found lazily among the children when not assigned in the Inspector.
            mTextList = transform.GetComponentInChildren<UITextList>();
        }
        lineNum = str.Length;
        // Capping the paragraph history at the line count keeps only as many paragraphs as this
        // batch adds.
        mTextList.paragraphHistory = lineNum;
        foreach (string item in str)
        {
            mTextList.Add(item);
        }
    }    

    /// <summary>
    /// 开启移动文字
    /// </summary>
    public void StartMoveText()
    {
        move = true;
        StartCoroutine(MoveText());
    }

    IEnumerator MoveText()
    {
        while (move)
        {
            if (null != mScrollBar && 0 != lineNum)
            {
                // Each step moves one line: 5 lines give steps of 0.25, so the bar reaches 1 after
                // four ticks. The first tick, with target 0, sets the bar to 0 and target to 1.
                if ((1 == target) && ((lineNum - 1) > 0))
                {
                    mScrollBar.value += (1f /(lineNum - 1));
                    if (1 == mScrollBar.value)
                    {
                        target = 0;
                    }
                }
                else
                {
                    mScrollBar.value = 0;
                    target = 1;
                }
            }
         yield return new WaitForSeconds(waitTime); //停顿时间
        }
    }
}
