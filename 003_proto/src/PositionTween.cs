/*
 * Moves a transform's localPosition linearly from _from to _to over _duration, then raises
 * Finished. Each Tween call first kills this instance's previous tweener, even when the new
 * transform is null, so only one move per instance runs at a time.
 */
using UnityEngine;
using DG.Tweening;

public class PositionTween : ITween
{
    private Vector3 _from;
    private Vector3 _to;
    private float _duration;

    private Tweener _tweener;
    
    public event TweenHandler Finished;

    public void Set(Vector3 from, Vector3 to, float duration)
    {
        _from = @from;
        _to = to;
        _duration = duration;
    }

    public void Tween(Transform trans)
    {
        if (_tweener != null)
        {
            _tweener.Kill();
        }

        if (trans == null)
        {
            return;
        }

        // Do with the Tweener
        // NEED TO KILL IT BEFORE A NEW ONE STARTING
        _tweener = DOTween.To(() => _from, x => trans.localPosition = x, _to, _duration);
        _tweener.OnComplete(() =>
        {
            if (Finished != null)
            {
                Finished();
            }
        });
        _tweener.SetEase(Ease.Linear);
    }
}
