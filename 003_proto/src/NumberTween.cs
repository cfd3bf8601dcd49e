/*
 * Counts a UILabel's number from _from to _to over one second with OutCubic easing, then raises
 * Finished. Set must be called before Tween. A null transform does nothing, and an inactive one is
 * activated first.
 */
using UnityEngine;
using DG.Tweening;

public class NumberTween : ITween
{
    private int _from;
    private int _to;
    private string _format;

    private Tweener _tweener;

    public event TweenHandler Finished;

    public void Set(int from, int to, string format)
    {
        _from = @from;
        _to = to;
        _format = format;
    }

    public void Tween(Transform trans)
    {
        if (trans == null)
        {
            return;
        }

        if (!trans.gameObject.activeSelf)
        {
            trans.gameObject.SetActive(true);
        }

        var lbl = trans.GetComponent<UILabel>(); 
        // x is turned into a string before formatting, so {0} receives text: a numeric format such
        // as {0:N0} has no effect.
        _tweener = DOTween.To(() => _from, x => lbl.text = string.Format(_format, x + string.Empty), _to, 1);
        _tweener.OnComplete(() =>
        {
            if (Finished != null)
            {
                Finished();
            }
        });
        _tweener.SetEase(Ease.OutCubic);
    }
}
