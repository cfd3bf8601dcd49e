/*
 * Builds the scrollable list of chapter targets. Init creates one ChapterTaskData per task in
 * ChapterMoudle.ChapterTasks from the chapter_condition table, instantiates a ChapterTargetItem
 * clone for each, and binds them. Dispose then unsubscribes each task's event listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


    /// <summary>
    ///章节目标子组件
    /// </summary>
    public class UiChapterTargetComponent : UiComponent
    {
        private readonly UIGrid _grid;
        private readonly UIScrollView _scrollView;
        private readonly Transform _prefab;

        private List<ChapterTaskData> _targets;

        /// <summary>
        /// The scroll view is the component on the grid's parent, view.
        /// </summary>
        public UiChapterTargetComponent(Transform trans) : base(trans)
        {
            _grid = this.GetElement<UIGrid>("view/Grid");
            _prefab = GetChild("ChapterTargetItem");
            _scrollView = _grid.transform.parent.GetComponent<UIScrollView>();

        }


        /// <summary>
        /// The condition column holds the localisation key of the target text.
        /// </summary>
        private String GetTargetName(Dictionary<string, string> chapterTask)
        {
            return I18N.T(chapterTask["condition"]);
        }


        /// <summary>
        /// Every task must be disposed here, or its listener stays registered on the shared event.
        /// </summary>
        public override void Dispose()
        {
            if (_targets != null && _targets.Count > 0)
            {
                for (int i = 0, max = _targets.Count; i < max; i++)
                {
                    _targets[i].Dispose();
                }
                _targets.Clear();
            }
        }


        public void Init()
        {
            var chapterTasks = ChapterMoudle.ChapterTasks;
            _targets = new List<ChapterTaskData>();
            for (int i = 0, max = chapterTasks.Count; i < max; i++)
            {
                // The config row is keyed by the server task id as a string.
                var chapterTask = ConfigMgr.Instance.getLine(chapterTasks[i].task_id + "", "chapter_condition");
                // Only the first parsed reward is shown per target.
                var rewards = chapterTask["reward"].ParseItemData();

                // TaskId is assigned before TaskStatus, so the event raised by the TaskStatus
                // setter already carries the right id. It is ignored by the new instance, which
                // has no widgets yet.
                _targets.Add(new ChapterTaskData()
                {
                    TargetName = GetTargetName(chapterTask),
                    ItemCount = rewards[0].ItemCount,
                    ItemId = rewards[0].ItemId,
                    TargetCount = int.Parse(chapterTask["condition_value"]),
                    TotalCount = chapterTasks[i].task_value,
                    TaskId = (int)chapterTasks[i].task_id,
                    TaskStatus = chapterTasks[i].task_state,
                });
            }

            if (_grid == null)
            {
                Log.ETag("chapterTarget", "chapter target grid is null");
                return;
            }
            if (_prefab == null)
            {
                Log.ETag("chapterTarget", "can not found ChapterTargetItem");
                return;
            }

            // Previously spawned rows are removed before the list is rebuilt.
            _grid.transform.RemoveAllChildImmediate();
            if (_targets == null || _targets.Count == 0)
            {
                Log.ETag("chapterTarget", "target count is 0");
                return;
            }

            // A clone that fails to instantiate is skipped, and the others are still placed.
            for (int i = 0, max = _targets.Count; i < max; i++)
            {
                var item = _prefab.InstantiateObj();
                if (item == null)
                {
                    Log.ETag("chapterTarget", "ChapterTargetItem ins fail");
                    continue;
                }
                item.SetGridChild(_grid.transform, true);

                // Every row but the last shows a separator; for three targets, rows 0 and 1 do.
                _targets[i].Init(item, i != max - 1);

                // Naming the clone by TaskId gives each row a distinct name.
                item.name = _targets[i].TaskId + "";
            }

            // The grid is repositioned after all rows are added, and the scroll view then returns
            // to its start position.
            _grid.Reposition();
            _scrollView.ResetPosition();
        }
    }
