/*
 * Static extension helpers for Unity and NGUI objects, plus string and time formatting. Destroy
 * helpers do nothing and return false on a null target, and return true once a destroy has been
 * issued. AddChild, SetSafeActive_Parent and RemoveAllChildImmediate route through SetActive and
 * DestroyImmediateObj, which touch an object only when needed. Child searches look at all direct
 * children by name before descending, and component searches walk either up through parents or
 * down in hierarchy order. The formatting half turns second counts into clock or localized unit
 * strings, trims strings by encoded byte count, and checks input lengths in UTF-8 bytes.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class UnityEngineExtends
    {
        #region 辅助方法
        /// <summary>
        /// 克隆对象，对象必须为Prefab
        /// </summary>
        /// <param name="original">事先加载好的资源</param>
        public static Transform InstantiateObj(this Transform original)
        {
            // Instantiating a Transform clones its whole GameObject and returns the clone's
            // Transform; the as-cast yields null instead of throwing if the result is of another
            // type.
            return GameObject.Instantiate(original) as Transform;
        }

        /// <summary>
        /// 克隆对象，对象必须为Prefab
        /// </summary>
        /// <param name="original">事先加载好的资源</param>
        /// <param name="position">实例化该对象在世界空间的位置和旋转</param>
        /// <param name="rotation">实例化对象的旋转</param>
        public static Transform InstantiateObj(this Transform original, Vector3 position, Quaternion rotation)
        {
            return GameObject.Instantiate(original, position, rotation) as Transform;
        }

        /// <summary>
        /// 安全销毁一个组件，如果组件为空则不会报错
        /// </summary>
        /// <param name="component"></param>
        public static bool DestroyComponent(this Component component)
        {
            bool bRet = false;

            // Unity overloads == on its objects, so an already destroyed component also counts as
            // null here and the call returns false.
            if (component == null)
                return bRet;
            // Destroy is deferred until the end of the current frame, so true only means the
            // removal was requested; the component stays reachable until then.
            GameObject.Destroy(component);
            bRet = true;

            return bRet;
        }

        /// <summary>
        /// 安全销毁一个对象，如果对象为空则不会报错
        /// </summary>
        /// <param name="trans"></param>
        public static bool DestroyObj(this Transform trans)
        {
            bool bRet = false;

            if (trans == null)
                return bRet;
            if (trans.gameObject == null)
                return bRet;
            GameObject.Destroy(trans.gameObject);
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 立即安全销毁一个组件，如果组件为空则不会报错
        /// 慎用，会直接导致lua中引用被销毁
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public static bool DestroyImmediateComponent(this Component component)
        {
            bool bRet = false;

            if (component == null)
                return bRet;
            // Unlike Destroy, this removes the component at once, so any reference held elsewhere
            // sees a destroyed object from the next line on.
            GameObject.DestroyImmediate(component);
            bRet = true;

            return bRet;
        }

        public static bool DestroyImmediateGameObject(GameObject go)
        {
            bool bRet = false;

            if (go == null)
                return bRet;

            // Not an extension method; it adds only the null check on the GameObject and hands its
            // Transform to DestroyImmediateObj, returning that result.
            bRet = DestroyImmediateObj(go.transform);

            return bRet;
        }

        public static bool DestroyImmediateObj(this Transform trans)
        {
            bool bRet = false;
            if (trans == null)
                return bRet;
            if (trans.gameObject == null)
                return bRet;
            GameObject.DestroyImmediate(trans.gameObject);
            bRet = true;
            return bRet;
        }
        /// <summary>
        /// 添加子对象到目标对象下
        /// </summary>
        /// <param name="parent">父对象</param>
        /// <param name="original">事先加载好的资源</param>
        /// <returns>生成完的对象</returns>
        public static Transform AddChild(this Transform parent, Transform original)
        {
            // Either null input logs an error and returns null before anything is instantiated.
            if (parent == null)
            {
                Log.E("[AddChild] parent == null", original);
                return null;
            }

            if (original == null)
            {
                Log.E("[AddChild] original == null");
                return null;
            }

            // The clone is created at the parent's world position and rotation, so once it is
            // reparented below, its local position is zero and its local rotation identity.
            Transform trans = parent.transform;
            // 生成克隆对象
            Transform t = InstantiateObj(original, trans.position, trans.rotation);

            if (t != null)
            {
                Transform newTrans = t.transform;
                newTrans.parent = trans;
                // Set after reparenting, since assigning parent preserves world scale and would
                // otherwise leave a local scale derived from the parent's.
                newTrans.localScale = Vector3.one;
                // 更新物体层级和父对象同步
                t.gameObject.layer = parent.gameObject.layer;
                // 强制同步Active状态
                SetActive(t, true);
            }
            // Null only when an input was null or the instantiated result was not a Transform.
            return t;
        }

        /// <summary>
        /// 将物体位置、旋转和缩放还原
        /// </summary>
        /// <param name="gameObject"></param>
        public static void Reset(GameObject gameObject)
        {
            if (gameObject != null)
            {
                Transform trans = gameObject.transform;
                trans.localPosition = Vector3.zero;
                trans.localRotation = Quaternion.identity;
                trans.localScale = Vector3.one;
            }
            else
            {
                Log.W("gameObject == null");
            }
        }
        /// <summary>
        /// 设置对象激活效果并且放入grid里面
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="bValue"></param>
        /// <param name="parent"></param>
        public static void SetSafeActive_Parent(this Transform gameObject, bool bValue, Transform parent)
        {
            if (gameObject == null)
                return;
            //  优化开关机性能缓慢问题
            SetActive(gameObject, bValue);
            // The grid call sets the active state too, so it is handed the same value.
            UIUsefulTool.SetGridChild(gameObject, parent, bValue);
        }
        /// <summary>
        /// 设置组件是否激活
        /// </summary>
        /// <param name="component">组件</param>
        /// <param name="bValue">true为激活，false为关闭</param>
        public static void SetSafeEnable(this MonoBehaviour component, bool bValue)
        {
            // 如果组件为空则直接返回
            if (component == null)
                return;
            component.enabled= bValue;
        }

        /// <summary>
        /// 调用系统垃圾回收
        /// </summary>
        public static void ResourcesUnloadUnusedAssets()
        {
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// 释放内存，清除垃圾，尝试减少手机内存使用
        /// 切换场景时可以调用
        /// </summary>
        public static void ReleaseMemory()
        {
            Log.I("mem", "begin ReleaseMemory");

            // Unused assets are unloaded first, then a managed collection is forced; Unity runs
            // the unload as an asynchronous operation that is not awaited here.
            Resources.UnloadUnusedAssets();
            GC.Collect();

            Log.I("mem", "end ReleaseMemory");
        }
        /// <summary>
        /// 清理该transform下的所有子对象。
        /// </summary>
        /// <param name="transform"></param>
        public static void RemoveAllChild(this Transform transform)
        {
            if (transform == null)
                return;
            //优化开关机性能缓慢问题，deactive所有子对象，在同步执行Destroy删除所有子对象
            for (int i = 0, size = transform.childCount; i < size; ++i)
            {
                // Destroy is deferred, so childCount and child indices stay valid for the whole
                // loop; deactivating first hides each child within this frame.
                Transform t = transform.GetChild(i);
                t.gameObject.SetActive(false);
                GameObject.Destroy(t.gameObject);
            }
        }
        /// <summary>
        /// 设置UISlider的值
        /// </summary>
        /// <param name="slider">UISlider.</param>
        /// <param name="value">要设置的值.</param>
        public static void SetValue(this UISlider slider, float value)
        {
            // A value within Mathf.Approximately of the current one changes nothing; any real
            // change also cycles the slider's GameObject off and on in the same call.
            if (!Mathf.Approximately(slider.value, value))
            {
                slider.value = value;
                slider.gameObject.SetActive(false);
                slider.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// 删除所有子节点，用于特殊界面，string_detail里面
        /// </summary>
        /// <param name="transform"></param>
        public static void RemoveAllChildImmediate(this Transform transform, int start = 0)
        {
            if (transform == null)
                return;

            // Runs from the last child down because DestroyImmediate removes each child at once
            // and would shift later indices; children below start stay, e.g. five children with
            // start 2 lose indices 4, 3 and 2.
            for (int i = transform.childCount - 1; i >= start; i--)
            {
                Transform child = transform.GetChild(i);
                // The Transform SetActive extension, which skips the write when the child is
                // already inactive.
                child.SetActive(false);
                DestroyImmediateObj(child);
            }
        }
        public static void RemoveAllGridChild(this Transform transform)
        {
            // Same deactivate-then-Destroy step as RemoveAllChild but enumerated with foreach; the
            // deferred Destroy keeps the child list unchanged while it is walked.
            foreach (Transform item in transform)
            {
                item.gameObject.SetActive(false);
                GameObject.Destroy(item.gameObject);
            }
        }
        
        /// <summary>
        /// 在transform的子孙节点中查找名为name的节点，深度优先算法
        /// </summary>
        /// <param name="name">节点名字</param>
        /// <param name="transform">目标节点</param>
        /// <returns></returns>
        public static GameObject GetChildInDepth(string name, Transform transform)
        {
            // Every direct child is checked by name before any is descended into, so a matching
            // child wins over a deeper match under an earlier sibling; descent then goes child by
            // child, returning the first hit or null.
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).gameObject.name == name)
                {
                    return transform.GetChild(i).gameObject;
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                var obj = GetChildInDepth(name, transform.GetChild(i).transform);
                if (obj != null)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// 在transform的子孙节点中查找名为name的节点，
        ///  深度优先算法,如果找到则返回组件
        /// </summary>
        /// <typeparam name="T">组件类型</typeparam>
        /// <param name="name">节点名字</param>
        /// <param name="transform">目标节点</param>
        /// <returns></returns>
        public static T GetChildInDepth<T>(string name, Transform transform) where T : Component
        {
            // A name match at any level ends that call with the node's T, which may be null; the
            // enclosing loop then moves on to the next sibling, but at the top level such a null
            // is the final answer.
            for (int i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).gameObject.name == name)
                {
                    return transform.GetChild(i).GetComponent<T>();
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                var obj = GetChildInDepth<T>(name, transform.GetChild(i).transform);
                if (obj != null)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// 扩展方法，某物体上一个组件
        /// 此方法会递归遍历该物体所用父物体，
        /// 如果在任何节点找到该组件，则返回
        /// 扩展方法可以作为Transform的实例方法似的调用
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="go"></param>
        /// <returns></returns>
        public static T GetComponentUpwards<T>(this GameObject go) where T : Component
        {
            // Starts at the parent, so components on go itself are never returned; the walk ends
            // after the root, returning null if no ancestor has T.
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                T component = t.GetComponent(typeof(T)) as T;
                if (component != null) return component;
            }
            return null;
        }
        /// <summary>
        /// 在该对象的子孙节点中查找第一个具有某组件的节点
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="go"></param>
        /// <returns>如果没找到返回null</returns>
        public static T GetComponentInChildrenFast<T>(this GameObject go) where T : Component
        {
            // Pre-order search: the object itself, then each child's whole subtree before the next
            // child, so the first match in hierarchy order wins; inactive objects are searched
            // too.
            Component component = go.GetComponent(typeof(T));
            if (component != null)
                return component as T;

            Transform trans = go.transform;
            if (trans != null)
            {
                int childCount = trans.childCount;
                for (int i = 0; i < childCount; i++)
                {
                    Transform childTrans = trans.GetChild(i);
                    T t = GetComponentInChildrenFast<T>(childTrans.gameObject);
                    if (t != null)
                    {
                        return t;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 在该对象的子孙节点中查找第一个具有某组件的节点
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="go"></param>
        /// <returns>如果没找到返回null</returns>
        public static T GetComponentInChildrenFast<T>(this Component component) where T : Component
        {
            return component.gameObject.GetComponentInChildrenFast<T>();
        }

        /// <summary>
        /// 获取某个组件
        /// 如果没有则创建
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="component"></param>
        public static T GetComponent<T>(this Component component, bool create) where T : Component
        {
            // A null component logs and returns null even when create is true.
            if (component == null)
            {
                Log.ETag("component", "the component is null");
                return null;
            }
            var t = component.GetComponent(typeof(T)) as T;

            // A missing component is added to the owning GameObject only when create is true;
            // otherwise null comes back.
            if (create && t == null)
            {
                t = component.gameObject.AddComponent(typeof(T)) as T;
            }
            return t;
        }

        /// <summary>
        /// 改变UI的层级
        /// </summary>
        /// <param name="go"></param>
        /// <param name="depth"></param>
        public static List<int> ChangeDepthForUiPanel(this GameObject go, int depth)
        {
            // The true argument includes inactive panels, and a panel on go itself is included as
            // well.
            var panels = go.transform.GetComponentsInChildren<UIPanel>(true);
            int i = 0;
            int len = panels.Length;
            int maxDepth = 0; //界面最大的depth是多少
            var list = new List<int>();
            for (; i < len; i++)
            {
                // A depth of 0 is raised to 1 before the offset, e.g. panels at 0 and 2 with depth
                // 10 become 11 and 12, the list is [11, 12] and CurPanelDepth becomes 12.
                if (panels[i].depth == 0)
                {
                    panels[i].depth = 1;
                }
                panels[i].depth += depth;
                list.Add(panels[i].depth);
                maxDepth = Mathf.Max(maxDepth, panels[i].depth);
            }


            // With no panels, or when every shifted depth is 0 or below, CurPanelDepth keeps its
            // old value.
            if (maxDepth > 0)
            {
                UIMgr.Instance.CurPanelDepth = maxDepth;
            }

            return list;
        }

        /// <summary>
        /// Vector3 is a struct, so this changes the copy and returns it; the caller must use the
        /// return value, and SetAlpha below works the same way for Color.
        /// </summary>
        public static Vector3 SetZ(this Vector3 vector, float z)
        {
            vector.z = z;
            return vector;
        }

        public static Color SetAlpha(this Color color, float alpha)
        {
            color.a = alpha;
            return color;
        }

        /// <summary>
        /// Recurses into all descendants, whereas SetGameObjectLayer further down changes only go
        /// and its direct children.
        /// </summary>
        public static void SetLayer(this GameObject go, int layer)
        {
            go.layer = layer;
            for (int i = 0, size = go.transform.childCount; i < size; i++)
            {
                Transform tran = go.transform.GetChild(i);
                SetLayer(tran.gameObject, layer);
            }
        }
        /// <summary>
        /// 设置对象激活，优化开关机性能缓慢问题         
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="active"></param>
        public static void SetActive(this Transform trans, bool active)
        {
            if (trans == null)
                return;

            // Calls SetActive only when the object's own flag differs, so repeat calls with the
            // same value do no work.
            if (trans.gameObject.activeSelf != active)
                trans.gameObject.SetActive(active);

        }
        /// <summary>
        /// 查找gameobject,这个方法可以查找带有分割符号的游戏对象
        /// 如：aaa/bbb/ccc 等于 GameObject.Fine(aaa).Find(bbb/ccc)
        /// </summary>
        /// <param name="path">带分隔符的路径</param>
        /// <returns></returns>
        public static Transform Find(string path)
        {
            Transform trans = null;
            // Example: "aaa/bbb/ccc" finds root aaa with GameObject.Find, then "bbb/ccc" below it
            // with Transform.Find; "aaa/" returns aaa itself, and a leading slash is dropped
            // before a plain lookup.
            int index = path.IndexOf('/');
            if (index > 0)
            {
                string firstName = path.Substring(0, index);
                string nextPath = string.Empty;
                if ((index + 1) < path.Length)
                {
                    nextPath = path.Substring(index + 1);
                }
                // GameObject.Find returns only active objects, so an inactive first segment logs
                // an error and returns null.
                GameObject go = GameObject.Find(firstName);
                if (go == null)
                {
                    Log.ETag("asset", "can not find the node {0}", path);
                }
                else
                {
                    if (string.IsNullOrEmpty(nextPath))
                        trans = go.transform;
                    else
                        trans = go.transform.Find(nextPath);
                }
            }
            else
            {
                //如果是/开头则跳过/
                if (index == 0 && path.Length > 1)
                    path = path.Substring(index + 1);
                GameObject go = GameObject.Find(path);
                if (go == null)
                {
                    Log.ETag("asset", "can not find the node {0}", path);
                }
                else
                {
                    trans = go.transform;
                }
            }
            return trans;
        }

        /// <summary>
        /// 查找gameobject,这个方法可以查找带有分割符号的游戏对象
        /// 如：aaa/bbb/ccc 等于 GameObject.Fine(aaa).Find(bbb/ccc)
        /// </summary>
        /// <param name="path">带分隔符的路径</param>
        /// <returns></returns>
        public static T Find<T>(string path) where T:Component
        {
            Transform trans = Find(path);
            if (trans == null)
                return null;

            return trans.GetComponent<T>();
        }
 


        /// <summary>
        /// 设置对象的材质顺序
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="renderQueue"></param>
        public static void SetMaterialRenderQueue(this Transform trans, int renderQueue)
        {

            if (trans == null)
                return;

            Renderer[] renders = null;
            try
            {
                //自身
                Renderer r = trans.GetComponent<Renderer>();
				// Reading Renderer.material gives this renderer its own material instance, so the
				// new queue does not reach other renderers sharing the asset.
				if (r && r.material != null)
                {
                    r.material.renderQueue = renderQueue;
                }

                // GetComponentsInChildren with true includes inactive objects and the object
                // itself, so its own renderer is set again in the loop below.
                renders = trans.GetComponentsInChildren<Renderer>(true);
            }
            catch (Exception ex)
            {
                // A lookup failure is logged and leaves renders null, so the loop is skipped; an
                // own renderer already set before the failure keeps its change.
                Log.ETag("ui", ex.Message);
            }

            if (renders != null)
            {
                for (int i = 0; i < renders.Length; i++)
                {
                    if (renders[i].material != null)
                    {
                        renders[i].material.renderQueue = renderQueue;

                    }
                }
            }

        }

        /// <summary>
        /// 改变自身和子对象的所有renderQueue
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="renderQueue"></param>
        public static void SetMaterialRenderQueue_Sort(this Transform trans, int renderQueue)
        {
            // The value becomes each renderer's sortingOrder, not a material queue; renderers
            // whose material is null are left alone.
            Renderer[] renders = trans.GetComponentsInChildren<Renderer>(true);
            if (renders != null)
            {
                for (int i = 0; i < renders.Length; i++)
                {
                    if (renders[i].material != null)
                    {
                        renders[i].sortingOrder = renderQueue;

                    }
                }
            }


        }
        /// <summary>
        /// 改变自身的所有renderQueue
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="renderQueue"></param>
        public static void SetMaterialRenderSelfQueue_Sort(Transform trans, int renderQueue)
        {
            // This is the create overload of GetComponent above, so a MeshRenderer is added if
            // trans has none.
            MeshRenderer render = GetComponent<MeshRenderer>(trans, true);
            if (render != null && render.material != null)
            {
                render.sortingOrder = renderQueue;
            }
        }

        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="order"></param>
        public static void SetParicleSystemSortOrder(this Transform trans, int order)
        {

            if (trans == null)
                return;

			Renderer[] renders = null;
            try
            {
                //自身
				Renderer r = trans.GetComponent<Renderer>();
                if (r)
                {
                    r.sortingOrder = order;
                }

                // Includes inactive children and the object itself; unlike SetMaterialRenderQueue,
                // renderers are not filtered by material.
                renders = trans.GetComponentsInChildren<Renderer>(true);
            }
            catch (Exception ex)
            {
                Log.ETag("ui", ex.Message);
            }

            if (renders != null)
            {
                for (int i = 0; i < renders.Length; i++)
                {
                    if (renders[i] != null)
                    {
                        renders[i].sortingOrder = order;
                    }
                }
            }

        }

        /// <summary>
        /// Only go and its direct children change; SetLayer covers the whole subtree.
        /// </summary>
        public static void SetGameObjectLayer(GameObject go, int layer)
        {
            go.layer = layer;
            for (int i = 0; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).gameObject.layer = layer;
            }
        }

        #endregion
        #region 字符格式化

        /// <summary>
        /// 根据字符最大长度返回指定的字符
        /// </summary>
        /// <returns>"endStr"前的字符的列表</returns>
        /// <param name="s">字符表</param>
        /// <param name="l">最大长度</param>
        /// <param name="endStr">底</param>
        public static string GetStr(this string s, int l, string endStr = "...")
        {
            // Strings with fewer encoded bytes than l come back unchanged; longer ones are rebuilt
            // after removing bracketed segments.
            if (System.Text.Encoding.Default.GetByteCount(s) < l)
            {
                return s;
            }
            string tmp = string.Empty;
            string _str = Remove_string_Beteen(s, "[", "]");
            int strLen = _str.Length;
            // Bytes are checked before each append, so the result may pass l by one character,
            // e.g. "abcdefg" with l 5 and single-byte characters gives "abcde...".
            for (int i = 0; i < strLen; i++)
            {
                byte[] bytes = System.Text.Encoding.Default.GetBytes(tmp);
                if (bytes.Length < l)
                {
                    tmp += _str.Substring(i, 1);
                }
                else
                {
                    break;
                }
            }
            return tmp + endStr;
        }

        public static string GetStrEx(this string s, int l, string endStr = "...")
        {
            // Same trimming as GetStr but on the raw string, with bracketed segments kept.
            if (System.Text.Encoding.Default.GetByteCount(s) < l)
            {
                return s;
            }
            string tmp = string.Empty;
            int strLen = s.Length;
            for (int i = 0; i < strLen; i++)
            {
                byte[] bytes = System.Text.Encoding.Default.GetBytes(tmp);
                if (bytes.Length < l)
                {
                    tmp += s.Substring(i, 1);
                }
                else
                {
                    break;
                }
            }
            return tmp + endStr;
        }

        /// <summary>
        /// 删除某段字符串
        /// </summary>
        /// <returns>"first""end"字段的一段字符</returns>
        /// <param name="_str">字符串表.</param>
        /// <param name="charS">字符表</param>
        /// <param name="charE">字符尾部</param>
        public static string Remove_string_Beteen(string _str, string charS, string charE)
        {
            var tmpStr = _str.Clone() as string;
            // Pairs are removed left to right. End markers before the first start marker are
            // kept, and a start marker with no end marker after it stops the removal.
            while (tmpStr.Contains(charS) && tmpStr.Contains(charE))
            {
                // Only the first character of each marker locates positions, while Contains tests
                // the whole marker; e.g. "a[b]c[d]e" with "[" and "]" gives "ace".
                int s = tmpStr.IndexOf(charS.ToCharArray()[0]);
                int l = tmpStr.IndexOf(charE.ToCharArray()[0], s);
                if (l < 0)
                    break;
                tmpStr = tmpStr.Remove(s, l - s + 1);
            }
            return tmpStr;
        }

        /// <summary>
        /// 转换时间格式
        /// </summary>
        /// <param name="time">秒</param>
        public static void Convert_time(this int time, UILabel lbl)
        {
            // time
            int h = time / 3600;
            // Example: 3725 seconds gives h 1, m 2, s 5 and "01:02:05"; hours do not wrap at a
            // day, so 90000 gives "25:00:00".
            int m = (time % 3600) / 60;
            int s = time % 3600 % 60;
            lbl.text = string.Format("{0}:{1}:{2}", h.ToString("D2"), m.ToString("D2"), s.ToString("D2"));
        }

        /// <summary>
        /// 转换时间格式
        /// </summary>
        /// <param name="time">秒</param>
        public static string Convert_time_str(int time)
        {
            // time
            int h = time / 3600;
            int m = (time % 3600) / 60;
            int s = time % 3600 % 60;
            return string.Format("{0}:{1}:{2}", h.ToString("D2"), m.ToString("D2"), s.ToString("D2"));
        }

        /// <summary>
        /// 转换时间格式
        /// 0:0:50
        /// 0:50
        /// 50
        /// </summary>
        /// <param name="time">秒</param>
        public static void Convert_time_color(this int time, UILabel lbl, Color color)
        {
            // time
            int h = time / 3600;
            // Same split without padding: 3725 gives "1:2:5", 65 gives "1:5" and 50 gives "50".
            int m = (time - h * 3600) / 60;
            int s = time - h * 3600 - m * 60;

            // When time is 0 or negative no branch runs and the label keeps its old text, though
            // the color is still applied.
            if (h > 0)
            {
                lbl.text = string.Format("{0}:{1}:{2}", h, m, s);
            }
            else if (m > 0)
            {
                lbl.text = string.Format("{0}:{1}", m, s);
            }
            else if (s > 0)
            {
                lbl.text = s.ToString();
            }
            lbl.color = color;
        }
        public static string Convert_time(this int time)
        {
            // time
            int h = time / 3600;
            // Each unit gets a localized suffix and zero units are omitted, e.g. 3600 gives only
            // the hour part and 0 gives an empty string.
            int m = (time - h * 3600) / 60;
            int s = time - h * 3600 - m * 60;
            string hour = string.Empty;
            string min = string.Empty;
            string sec = string.Empty;
            if (h > 0)
            {
                hour = string.Format("{0}{1}", h, I18N.T("magic_name_40"));
            }
            // The minute suffix key depends on whether seconds follow: one key when s is above 0,
            // another when s is exactly 0.
            if (m > 0 && s > 0)
            {
                min = string.Format("{0}{1}", m, I18N.T("magic_name_41"));
            }
            if (m > 0 && s == 0)
            {
                min = string.Format("{0}{1}", m, I18N.T("magic_name_39"));
            }
            if (s > 0)
            {
                sec = string.Format("{0}{1}", s, I18N.T("magic_name_38"));
            }
            return string.Format("{0}{1}{2}", hour, min, sec);
        }

        /// <summary>
        /// 只允许数字字母和空格
        /// </summary>
        /// <returns><c>true</c>, if str was checked, <c>false</c> otherwise.</returns>
        /// <param name="mix">Mix.</param>
        /// <param name="max">Max.</param>
        /// <param name="str">String.</param>
        public static bool Check_Str(int mix, int max, string str)
        {
            // Requires a non-empty string made only of ASCII letters, digits and spaces, whose
            // UTF-8 length lies in [mix, max]; such text is one byte per character, so that is its
            // character count. A null str reaches Regex.IsMatch, which throws
            // ArgumentNullException.
            if (str != string.Empty &&
                !System.Text.RegularExpressions.Regex.IsMatch(str, @"[^a-zA-Z0-9 ]") && System.Text.Encoding.UTF8.GetByteCount(str) <= max
                && System.Text.Encoding.UTF8.GetByteCount(str) >= mix)
            {
                return true;
            }
            return false;
        }

        //判断输出名字
        public static bool Check_StrName(int mix, int max, string str)
        {
            // Any characters are allowed; only the UTF-8 byte count is bounded, so each CJK
            // character counts as three bytes toward max.
            if (str != string.Empty && System.Text.Encoding.UTF8.GetByteCount(str) <= max
                && System.Text.Encoding.UTF8.GetByteCount(str) >= mix)
            {
                return true;
            }
            return false;
        }
        public static string Format_Num(this int num, int max, string endStr = "...")
        {
            // Example: 1200 with max 999 gives "..."; a value equal to max is still printed.
            if (num <= max)
                return num.ToString();
            else
                return endStr;
        }

        /// <summary>
        /// 处理 寻路相关的功能
        /// begin
        /// </summary>
        /// <param name="k">王国ID.</param>
        /// <param name="pos">坐标点.</param>
        public static void Click_Btn_GotoTar(this int k, Vctor2 pos, bool isNeedClick = true)
        {
            Log.W("Click_Btn_GotoTar ");
            Vctor3 vectorFK = new Vctor3(k, pos.x, pos.y);
            // The kingdom id is stored before branching, so it is set whether the scene changes or
            // not.
            DataMgr.CKingID = k;
            //如果不在王国场景中  跳转到王国场景  王国场景中直接寻路
            if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
            {
                // Outside the kingdom scene, the id and coordinates travel as one Vctor3 in the
                // map-change event instead of a direct move.
                Log.W("Click_Btn_GotoTar EID_ChangeMap_Link");
                EventMgr.Instance.DispatchEvent<Vctor3>(new CoreEvent<Vctor3>(EventId.EID_ChangeMap_Link, vectorFK));
            }
            else
            {
                Log.W("Click_Btn_GotoTar GotoTargetPosition");
                // Inside the kingdom scene, UI panels are cleared before moving to the position,
                // then ActiveMainMenu is dispatched three times with 3, 4 and 5.
                UIMgr.Instance.ClearUIPanel();
                KindomSceneMgr.Instance.GotoTargetPosition(k, pos, false);
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventId.EID_ActiveMainMenu, 3));
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventId.EID_ActiveMainMenu, 4));
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventId.EID_ActiveMainMenu, 5));
            }

            // Runs after either branch, recording pos as the target when isNeedClick is true.
            if (isNeedClick)
            {
                KindomSceneMgr.Instance.m_GoToTar_Vec = pos;
            }
        }
        #endregion
    }
}
