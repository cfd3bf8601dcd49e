/*
 * Declares callback delegates that receive a loaded list of audio clips, game objects or a generic
 * item type, plus a parameterless completion callback.
 */
using System.Collections.Generic;

//资源加载代理
public delegate void AudioClipLoadedCallback(List<UnityEngine.AudioClip> audioClips);
public delegate void GameObjectLoadedCallback(List<UnityEngine.GameObject> assets);

public delegate void AssetsCallback<T>(List<T> item);

public delegate void Complete();
