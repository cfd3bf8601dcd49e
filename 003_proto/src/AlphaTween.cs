/*
 * Fades a transform's alpha through an NGUI TweenAlpha component. Each Tween call replaces any
 * TweenAlpha already on the target with a fresh one, using the from, to, duration and delay given
 * to the constructor, and then enables it. If a Finished handler exists at that moment, the
 * component removes itself when it completes and then raises Finished.
 */
using UnityEngine;

public class AlphaTween : ITween
{
    private TweenAlpha _alpha;
    private readonly float _from;
    private readonly float _to;
    private readonly float _duration;
    private readonly float _delay;

    public AlphaTween(float from = 1, float to = 1, float duration = 1, float delay = 0)
    {
        _from = from;
        _to = to;
        _delay = delay;
        _duration = duration;
    }
    
    public event TweenHandler Finished;

    public void Tween(Transform trans)
    {
        _alpha = trans.GetComponent<TweenAlpha>();
        if (_alpha)
        {
            _alpha.DestroyComponent();
            _alpha = null;
        }

        _alpha = trans.gameObject.AddComponent<TweenAlpha>();
        _alpha.from = _from;
        _alpha.to = _to;
        _alpha.duration = _duration;
        _alpha.delay = _delay;

        // The handler is checked only once, here, so a Finished subscriber added after Tween is
        // called is never wired to this run.
        if (Finished != null)
        {
            _alpha.onFinished.Add(new EventDelegate(() =>
            {
                _alpha.DestroyComponent();
                _alpha = null;
                Finished();
            }));
        }
        _alpha.enabled = true;
    }
}
