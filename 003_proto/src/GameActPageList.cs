/*
 * Abstract base that rebuilds a grid from a list. Init clears the grid's children, calls the
 * BeforeInit hook, clones the item template once per entry, parents each clone under the grid and
 * passes it to DoInit, then calls Repos. If the grid is missing, Init does nothing. A clone that
 * fails is logged and skipped, so that entry gets no row, but the loop continues.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class GameActPageList<T> : UiComponent
{
    protected readonly UIGrid Grid;
    private readonly Transform _item;

    protected abstract void DoInit(Transform child, T data);

    protected abstract void Repos();

    protected GameActPageList(UIGrid grid, Transform item)
        : base(grid.transform)
    {
        Grid = grid;
        _item = item;
    }

    protected virtual void BeforeInit()
    {
    }

    public void Init(List<T> list)
    {
        if(!Grid)
        {
            return;
        }

        Grid.transform.RemoveAllChildImmediate();
        BeforeInit();
        for(int i = 0, imax = list.Count; i < imax; i++)
        {
            var child = _item.InstantiateObj();
            if (child == null)
            {
                Log.ETag("assets", "item ins fail");
                continue;
            }
            UIUsefulTool.SetGridChild(child, Grid.transform, true);

            DoInit(child, list[i]);
        }

        Repos();
    }
}
