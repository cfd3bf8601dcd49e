/*
 * Registry of SceneObj instances keyed by id, plus lookup of transforms under the scene root
 * "MainCity_2.0" and its "Random" child. Both roots are found lazily and cached. Because Unity's
 * == treats a destroyed object as null, a root destroyed by a scene reload is looked up again.
 * AddObj rejects null and duplicate ids. DelObj disposes an object before removing it, and FindObj
 * returns null for unknown ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneObjManager
{
    public const string RandomRootPath = "Random";

    private Transform _randomRoot;

    private GameObject _sceneRoot;

    public Transform RandomRoot
    {
        get
        {
            if (_randomRoot == null)
            {
                if (SceneRoot)
                {
                    _randomRoot = SceneRoot.transform.FindChild(RandomRootPath);
                }
                else
                    Log.ETag("scene", "randomroot is null");
            }
            return _randomRoot;
        }
    }

    public GameObject SceneRoot
    {
        get
        {
            if (_sceneRoot == null)
            {
                _sceneRoot = GameObject.Find("MainCity_2.0");
                if (_sceneRoot == null)
                {
                    Log.ETag("scene", "can not found MainCity_2.0");
                }
            }
            return _sceneRoot;
        }
    }

     

    #region Interface

    public Transform FindSceneRandomObj(string objName)
    {
        var rRoot = RandomRoot;
        if (rRoot)
        {
            // Accepts a child name or a slash path, such as "ArmyGroup/armyMatrix" used by
            // FindSceneObj callers, and returns null when nothing matches.
            return rRoot.FindChild(objName);
        }
        return null;
    }

    public Transform FindSceneObj(string objName)
    {
        var sceneRoot = SceneRoot;
        if (sceneRoot)
        {
            return sceneRoot.transform.FindChild(objName);
        }
        return null;
    }

    public bool AddObj(SceneObj obj)
    {
        if (obj == null)
        {
            Log.ETag("scene", "the obj added is null");
            return false;
        }
        // The first object registered under an id stays; a later one with the same id is refused
        // and gets no entry.
        if (_objs.ContainsKey(obj.Id))
        {
            Log.ETag("scene", "the obj has added and the id is {0}", obj.Id);
            return false;
        }
        _objs.Add(obj.Id, obj);
        return true;
    }

    public bool DelObj(int id)
    {
        if (_objs.ContainsKey(id))
        {
            // Dispose runs first so the object's click event subscription is removed before it
            // leaves the registry.
            _objs[id].Dispose();
            _objs.Remove(id);
            return true;
        }
        return false;
    }

    private readonly Dictionary<int, SceneObj> _objs = new Dictionary<int, SceneObj>();

    #endregion

    public SceneObj FindObj(int id)
    {
        if (_objs.ContainsKey(id))
        {
            return _objs[id];
        }
        return null;
    }
}
