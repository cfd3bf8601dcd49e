/*
 * Loads the npc/npc_03 prefab under a parent and drives the guide speaker. ChangedNpc activates
 * the one model numbered 1 to NpcCount, hides the others, sets the label text, shows the root and
 * toggles the Triangle child. When a model is switched on, a coroutine run on GuideMgr waits until
 * the end of the frame and raises that model's render queue. HideNpc hides the root, and Dispose
 * destroys it and clears every reference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NpcManager
{
    private const int NpcCount = 6;
    private GameObject _npcRoot;
    private GameObject[] _npcs;
    private UILabel _lbl;

    /// <summary>
    /// Needs the children newplayer_npc_03/Label and npc_01 to npc_06; a missing one throws. Slots
    /// 0 to 5 are filled, and every model starts hidden.
    /// </summary>
    public NpcManager(Transform parent)
    {
        _npcRoot = LoadNpc(parent);
        _lbl = _npcRoot.transform.FindChild("newplayer_npc_03/Label").GetComponent<UILabel>();
        _npcs = new GameObject[NpcCount + 1];
        for (int i = 1; i < NpcCount + 1; i++)
        {
            // The name is built as "npc_0" plus i, so it only matches two-digit names for i from 1
            // to 9.
            _npcs[i - 1] = _npcRoot.transform.FindChild("newplayer_npc_03/npc/npc_0" + i).gameObject;
            _npcs[i - 1].SetActive(false);
        }
    }

    public void HideNpc()
    {
        Log.DTag("npc", "HideNpc");
        if (_npcRoot != null)
        {
            if (_npcRoot.activeSelf)
            {
                _npcRoot.SetActive(false);
            }
            return;
        }
        else
        {
            Log.ETag("npcmanager", "_npcRoot is null");
        }
    }

    public bool HasLoadNpc()
    {
        return _npcRoot != null;
    }

    private void ShowNpc()
    {
        Log.DTag("npc", "ShowNpc");
        if (_npcRoot != null)
        {
            if (!_npcRoot.activeSelf)
            {
                _npcRoot.SetActive(true);
            }
            return;
        }
        else
        {
            Log.ETag("npcmanager", "_npcRoot is null");
        }
    }

    /// <summary>
    /// Runs through GuideMgr.StartCoroutine, because NpcManager is not a MonoBehaviour and cannot
    /// start coroutines itself.
    /// </summary>
    private IEnumerator WaitEndFrame(System.Action action)
    {
        yield return new WaitForEndOfFrame();
        action();
    }

    /// <summary>
    /// 显示引导Npc
    /// </summary>
    /// <param name="model">模型 1~NpcCount</param>
    /// <param name="txt">文本</param>
    /// <param name="showTrigger">显示三角形指示</param>
    public void ChangedNpc(int model, string txt, bool showTrigger = false)
    {
        Log.I("npc", "ChangedNpc,model:{0},txt:{1}", model, txt);
        if (_npcRoot != null)
        {
            for (int i = 0; i < NpcCount; i++)
            {
                // A model outside 1 to NpcCount matches nothing: every model is hidden, but the
                // label and root are still shown.
                if ((i + 1) == model)
                {
                    // This copy gives the deferred lambda its own index. The for-loop variable is
                    // shared across iterations.
                    int c = i;
                    if (_npcs[i] && !_npcs[i].activeSelf)
                    {
                        _npcs[i].SetActive(true);
                        GuideMgr.Instance.StartCoroutine(WaitEndFrame(()=> {

                            int q = 3500;
                            try
                            {
                                // The queue is the bg sprite's draw-call queue plus 50, or 3500 if
                                // anything in that chain fails. It is then raised to at least
                                // 6000; for example, bg at 3000 gives 3050, which becomes 6000.
                                q = _npcs[c].transform.parent.parent.FindChild("bg").GetComponent<UISprite>().drawCall.renderQueue + 50;
                            }
                            catch
                            {
                                q = 3500;
                            }

                            Log.DTag("npc", "SetMaterialRenderQueue q:{0}", q);
                            if (q < 6000)
                            {
                                q = 6000;
                            }
                            // The model may have been destroyed before the end of the frame, so
                            // Unity's null test guards the call.
                            if (_npcs[c])
                            {
                                _npcs[c].transform.SetMaterialRenderQueue(q);
                            }
                        }));
                    }
                }
                else if (_npcs[i] && _npcs[i].activeSelf)
                {
                    _npcs[i].SetActive(false);
                }
            }

            if (_lbl)
            {
                _lbl.text = txt;
            }

            ShowNpc();
        }
        else
        {
            Log.ETag("npcmanager", "_npcRoot is null");
        }

        // Triangle is looked up two levels above the first model. This runs even when the root is
        // null, and any exception is only logged.
        try
        {
            var tri = _npcs[0].transform.parent.parent.FindChild("Triangle");
            if (tri)
            {
                tri.gameObject.SetActive(showTrigger);
            }
        }
        catch
        {
            Log.ETag("guide", "show npc talk triangle fail", "ChangeNPC");
        }
    }

    /// <summary>
    /// Returns null, after logging, if the load or the instantiation fails. After parenting, it
    /// resets local position to zero and local scale to one.
    /// </summary>
    private GameObject LoadNpc(Transform parent)
    {
        Log.DTag("npc", "LoadNPC");
        Object obj = Resources.Load("npc/npc_03");
        if (obj == null)
        {
            Log.ETag("npcmanager", "can not load npc_03");
            return null;
        }

        GameObject var_GO_Power = Object.Instantiate(obj) as GameObject;
        if (var_GO_Power == null)
        {
            Log.ETag("npcmanager", "ins npc fail");
            return null;
        }

        var_GO_Power.transform.parent = parent;
        var_GO_Power.transform.localPosition = Vector3.zero;
        var_GO_Power.transform.localScale = Vector3.one;
        return var_GO_Power;
    }

    /// <summary>
    /// After this call HasLoadNpc returns false, and a second call does nothing.
    /// </summary>
    public void Dispose()
    {
        if (_npcRoot)
        {
            _npcRoot.transform.DestroyImmediateObj();
            _npcRoot = null;
            _npcs = null;
            _lbl = null;
        }
    }
}
