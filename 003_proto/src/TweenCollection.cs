/*
 * Runs its tweens one after another on one transform. Tween starts the tween at _curIndex and
 * subscribes to its Finished. OnFinished unsubscribes, advances the index and calls Tween again,
 * and once past the last tween the collection raises its own Finished. The index is not reset
 * automatically, so Reset is needed before replaying.
 */
using UnityEngine;

public class TweenCollection : ITween
{
    private readonly ITween[] _tweens;
    private int _curIndex;
    private Transform _trans;

    public TweenCollection(params ITween[] tweens)
    {
        _tweens = tweens;
    }

    public event TweenHandler Finished;
    
    public void Reset()
    {
        _curIndex = 0;
    }

    public void Tween(Transform trans)
    {
        if (trans && !trans.gameObject.activeSelf)
        {
            trans.gameObject.SetActive(true);
        }

        _trans = trans;
        if (_curIndex < _tweens.Length)
        {
            _tweens[_curIndex].Finished += OnFinished;
            _tweens[_curIndex].Tween(trans);
        }
        else if(Finished != null)
        {
            Finished();
        }
    }

    private void OnFinished()
    {
        _tweens[_curIndex].Finished -= OnFinished;
        _curIndex++;
        Tween(_trans);
    }
}
