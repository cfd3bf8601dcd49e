/*
 * Animates ten child lights named light1 to light10: Start flips one light per timer tick in a
 * loop, Stop cancels that loop and flashes all lights together, and Dispose runs Stop. Only the
 * Start timer's id is kept, so CloseTimer can cancel it.
 */
using UnityEngine;

public class CompassLight
{
    private readonly Transform[] _lights = new Transform[10];
    private int _lightCount = 30;
    private int _curIndex;
    private int _timerId = -1;

    public CompassLight(Transform trans)
    {
        GameObjectFinder finder = new GameObjectFinder(trans);
        for (int i = 0; i < _lights.Length; i++)
        {
            _lights[i] = finder.GetChild(string.Format("light{0}", i + 1));
        }
    }

    //必须在外调用

    public void Start()
    {
        PutoutAllLight();
        CloseTimer();
        _curIndex = 0;
        // From the all-off state, the first pass over the ten lights switches them on one by one,
        // the next pass switches them off, and so on.
        _timerId = TimerMgr.Instance.AddTimer(() =>
        {
            Toggle(_curIndex);
            _curIndex++;
            if (_curIndex >= _lights.Length)
                _curIndex = 0;
            return true;
        }, 0, 0.1f);
    }

    public void Stop()
    {
        CloseTimer();
        _lightCount = 30;
        // Counts from 30 down to 0, lighting all lights on even counts and clearing them on odd
        // ones, so 31 ticks end with all lights lit; the callback returns false once the count
        // drops below zero.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (_lightCount < 0)
                return false;
            if (_lightCount % 2 == 0)
                LightAll();
            else 
                PutoutAllLight();
            _lightCount--;
            return true;
        }, 0f, 0.05f);
    }
    
    private void CloseTimer()
    {
        if (_timerId <= 0)
            return;
        TimerMgr.Instance.RemoveTimer(_timerId);
        _timerId = -1;
    }

    public void Dispose()
    {
        Stop();
    }

    private void Toggle(int index)
    {
        if(_lights.Length <= index || index < 0)
            Log.ETag("casino", "index out of range index {0}", index);
        else if (!_lights[index])
            Log.ETag("casino", "the light is null index {0}", index);
        else
        {
            bool f = _lights[index].gameObject.activeSelf;
            _lights[index].SetActive(!f);
        }
    }

    private void LightAll()
    {
        for (var i = 0; i < _lights.Length; i++)
        {
            if(_lights[i])
                _lights[i].SetActive(true);
        }
    }

    private void PutoutAllLight()
    {
        for (var i = 0; i < _lights.Length; i++)
        {
            if(_lights[i])
                _lights[i].SetActive(false);
        }
    }
}
