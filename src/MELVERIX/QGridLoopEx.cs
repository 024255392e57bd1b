/*
 * Shows a long list of cells of varying size inside an NGUI scroll view, using a small pool of
 * reused copies of a template. Init wires up the scroll view once and then rebuilds the list. Each
 * drag and each rebuild runs OnPanelMoving, which sums cached cell sizes to turn the scroll
 * distance into a first and last visible index, then releases every cell and places pooled ones
 * over that range. A cell's size is measured once, right after the item callback fills it, and is
 * appended to _cellSizeList in index order; cell positions are sums over that list. SetDelegate
 * must come before Init with a nonzero count, because sizes are only recorded when a callback is
 * set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
	// 像step一样可以回调创建内容,不同的是，这里的数量已经写死，老版本的这个脚本主要适用于背包，装不下所有的格子，需要循环利用, 目前处理的都是元素大小不一值的情况
	[RequireComponent(typeof(UIGrid))]
	[ExportToLua]
    public class QGridLoopEx : MonoBehaviour
    {
        /// <summary>
        /// 循环重绘的委托
        /// </summary>
        /// <param name="cellInfo">cellinfo信息</param>
        public delegate void OnItemChange(CellInfo cellInfo);
        /// <summary>
        /// 切页时的回到
        /// </summary>
        public delegate void OnChangePage();
        /// <summary>
        /// Fills a cell for cellInfo.index. The cell's size is measured from its widgets as soon as
        /// this returns, so the callback has to set its content synchronously.
        /// </summary>
        private OnItemChange _itemChangeCallBack;
        /// <summary>
        /// Invoked when the last item comes into view, at most once every 0.15 seconds (see
        /// _locked).
        /// </summary>
        private OnChangePage _itemChangePageCallBack;

        /// <summary>
        /// After a pass of OnPanelMoving, this is the index of the last placed cell; it is -1 until
        /// the first layout.
        /// </summary>
        private int _endIndex = 0;           // 计算并列计算过程中使用的参数
        /// <summary>
        /// Together with _oldEndIndex, keeps the range from the previous pass so it can be compared
        /// with the new one to decide whether cells must be placed again.
        /// </summary>
        private int _oldStart;               // 拖拉过程中原来start值
        private int _oldEndIndex;            // 拖拉过程中原来end值
        /// <summary>
        /// Number of data items; when it is zero, OnPanelMoving does nothing.
        /// </summary>
        private int _maxCount = 0;           // 总数
        /// <summary>
        /// float.MaxValue means "not yet computed". SetCellPosition fills it on the first placement
        /// and keeps it; only the first Init resets it.
        /// </summary>
        private float _offest = float.MaxValue; // 计算偏移量

        private UIScrollView _scrollView;
        private UIPanel _scrollViewPanel;
        /// <summary>
        /// Captured once in InitUI, so later changes to the panel's size are not picked up.
        /// </summary>
        private Vector2 _panelSize;                     // 滚动区面板大小
        private Vector2 _panelOffest;                   // 面板偏移
        private Transform _scrollViewTrans;             // 滚动区Transform
        /// <summary>
        /// The resting position: scroll distance is measured from here, and ResetToBegin returns to
        /// it.
        /// </summary>
        private Vector3 _scrollViewZeroPos;             // 滚动区默认位置
        private UIGrid _grid;
        private Transform _cellTemplate;
        /// <summary>
        /// Set by the first Init; drag events that arrive before then are ignored.
        /// </summary>
        private bool _havenInit = false;
        /// <summary>
        /// Makes the next OnPanelMoving place every cell again even if the visible range has not
        /// changed, and skips its step that grows the end index by one.
        /// </summary>
        private bool _update = false;
        /// <summary>
        /// Set once the page callback has fired and cleared by Unlock, so the callback cannot fire
        /// again within 0.15 seconds.
        /// </summary>
        private bool _locked = false;


        /// <summary>
        /// One pooled cell. index is the data item it shows, or -1 for a fresh instance; param is
        /// never read or written in this class.
        /// </summary>
        [ExportToLua]
        public class CellInfo
        {
            public int index;
            public Transform transCell;
            public UIWidget widget;
            public System.Object param;
        }
        /// <summary>
        /// Cells on screen, keyed by data index. SortedList.Add throws on a duplicate key, so each
        /// index can be placed at most once per pass.
        /// </summary>
        private readonly SortedList<int, CellInfo> _usedCellList = new SortedList<int, CellInfo>();
        /// <summary>
        /// Pool of hidden cells. They stay parented under the grid with alpha 0 instead of being
        /// deactivated.
        /// </summary>
        private readonly List<CellInfo> _freeCellList = new List<CellInfo>();
        private int _startIndex = -1;
        /// <summary>
        /// Measured size of each item, with item i at position i. It only grows by appending the
        /// next index, so an item's size is known only after every earlier item has been measured.
        /// </summary>
        private List<Vector2> _cellSizeList = new List<Vector2>();

        // 做初始化操作
        private void InitUI()
        {
            Transform transform = base.transform;
            _grid = transform.GetComponent<UIGrid>();
            // Disabled so that UIGrid does not arrange the children; SetCellPosition places each
            // cell itself.
            _grid.enabled = false;
            // lua中可以完成，c#中必须有；他们先完成父节点；比如查找最顶节点等操作
            if (transform.parent != null)
            {
                // The scroll view has to be on the direct parent. Its panel supplies the view
                // size, clip offset and softness used for every range and position calculation.
                _scrollView = transform.parent.GetComponent<UIScrollView>();
            }

            _scrollViewTrans = _scrollView.transform;
            _scrollViewPanel = _scrollView.panel;
            _panelSize = _scrollViewPanel.GetViewSize();
            _panelOffest = _scrollViewPanel.clipOffset;
            _scrollViewZeroPos = _scrollViewTrans.localPosition;
            _scrollView.dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
            // Every drag reruns the range calculation through OnDraging.
            _scrollView.onDraging += OnDraging;
            // Off while scrolling through the middle of the list; OnPanelMoving turns it back on
            // at either end.
            _scrollView.restrictWithinPanel = false;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="count"></param>
        /// <param name="template"></param>
		[ExportToLua]
        public void Init(int count, Transform template)
        {
            // The scroll view wiring and index reset happen only once. Later calls just swap the
            // template and rebuild.
            if (!_havenInit)
            {
                InitUI();
                _startIndex = _endIndex = -1;
                _offest = float.MaxValue;
                _havenInit = true;
            }
            // Cells already in the pool remain copies of the earlier template; only newly created
            // instances use this one.
            _cellTemplate = template;

            UpdateDataSource(count);
        }

        /// <summary>
        /// 刷新数据源
        /// </summary>
        private void UpdateDataSource(int count)
        {
            // A negative count keeps the current total, which rebuilds the list without changing
            // its size.
            if (count >= 0)
                _maxCount = count;
            // Setting _update and releasing every cell makes the following pass lay out all cells
            // afresh.
            _update = true;
            ReleaseAllCells();
            // 主动触发拖动事件，重新摆放元素
            OnDraging(Vector3.zero);
            _scrollView.UpdateScrollbars();
        }

        /// <summary>
        /// 刷新时回到最顶端
        /// </summary>
		[ExportToLua]
        public void ResetToBegin()
        {
            // Only the indices and the view are reset; cells are placed again on the next drag or
            // Init.
            _startIndex = _endIndex = -1;
            _scrollViewTrans.localPosition = _scrollViewZeroPos;
            _scrollViewPanel.clipOffset = _panelOffest;
        }

        /// <summary>
        /// 设置回调 
        /// </summary>
        /// <param name="_onItemChange"></param>
        /// <param name="_onChangePage"></param>
		[ExportToLua]
        public void SetDelegate(OnItemChange _onItemChange, OnChangePage _onChangePage)
        {
            _itemChangeCallBack = _onItemChange;
            _itemChangePageCallBack = _onChangePage;
        }

        /// <summary>
        /// 拖拉事件
        /// </summary>
        private void OnDraging(Vector3 offset)
        {
            if (!_havenInit)
                return;
            if (IsVertical())
            {
                // A drag step larger than the view along the scroll axis is countered by the
                // excess plus one unit. With a view height of 500 and offset.y of 700,
                // MoveRelative gets -201; with -700 it gets +201.
                if (Mathf.Abs(offset.y) > _panelSize.y)
                {
                    Vector3 pos;
                    if (offset.y > 0)
                        pos = new Vector3(0f, _panelSize.y - offset.y - 1f, 0f);
                    else
                        pos = new Vector3(0f, -_panelSize.y - offset.y + 1f, 0f);
                    _scrollView.MoveRelative(pos);
                }
            }
            else
            {
                if (Mathf.Abs(offset.x) > _panelSize.x)
                {
                    Vector3 pos;
                    if (offset.x > 0)
                        pos = new Vector3(_panelSize.x - offset.x - 1f, 0f, 0f);
                    else
                        pos = new Vector3(-_panelSize.x - offset.x + 1f, 0f, 0f);
                    _scrollView.MoveRelative(pos);
                }
            }

            // Runs after any correction so that the range is based on the final position.
            OnPanelMoving();
        }

        // 释放所有元素
        private void ReleaseAllCells()
        {
            // Cells keep their objects: they are hidden and returned to the pool, not destroyed.
            foreach (var cell in _usedCellList)
            {
                CellInfo ci = cell.Value;
                OnCellReleased(ci);
                _freeCellList.Add(ci);
            }
            _usedCellList.Clear();
        }

        // 判断网格是否为纵向排列
        private bool IsVertical()
        {
            return _grid != null && _grid.arrangement == UIGrid.Arrangement.Vertical;
        }

        private bool IsHorizontal()
        {
            return _grid != null && _grid.arrangement == UIGrid.Arrangement.Horizontal;
        }

        /// <summary>
        /// 根据cellinfo.index 获取cellinfo
        /// </summary>
        /// <param name="index">cell序号</param>
        /// <returns>cellInfo
        /// </returns>
		[ExportToLua]
        public CellInfo GetUsedCell(int index)
        {
            CellInfo cellInfo = null;
            _usedCellList.TryGetValue(index, out cellInfo);
            return cellInfo;
        }

        // 根据index获取cell的大小
        private Vector2 GetCellSize(int index)
        {
            Vector2 size = Vector2.zero;
            // Index 0 is never measured here. It returns the cached size, or zero if there is
            // none, and is measured when cell 0 is first placed.
            if (index == 0)
            {
                if (_cellSizeList.Count > index)
                {
                    size = _cellSizeList[index];
                }
            }
            else
            {
                if (_cellSizeList.Count <= index)   // list中只保存获取的大小
                {
                    // changecount is 1 when index is the next unmeasured one; anything larger
                    // means earlier sizes are missing.
                    int changecount = index - _cellSizeList.Count + 1;
                    if (changecount > 1)
                    {
                        Debug.LogError("出现非预期情形");
                    }
                    // A throwaway copy is filled through the callback, measured in
                    // OnItemChangeMsg, and then destroyed.
                    GameObject go = (GameObject)GameObject.Instantiate(_cellTemplate.gameObject);
                    UIWidget widget = go.transform.GetComponent<UIWidget>();
                    if (widget == null)
                    {
                        // A template without a widget gets a 1x1 one, so CellInfo.widget is set on
                        // this path.
                        widget = go.AddComponent<UIWidget>();
                        widget.width = 1;
                        widget.height = 1;
                    }
                    CellInfo cellInfo = new CellInfo
                    {
                        index = index,
                        transCell = go.transform,
                        widget = widget
                    };
                    // 这里为了计算实际大小，必须执行如下操作
                    for (int i = 0; i < changecount; i++)
                    {
                        cellInfo.index += i;
                        OnItemChangeMsg(cellInfo);
                    }
                    GameObject.Destroy(cellInfo.transCell.gameObject);
                    cellInfo = null;
                }
                // Reading the list here relies on the callback having been set, since the size is
                // only added when it runs.
                size = _cellSizeList[index];
            }

            return size;
        }

        // 位置发生变化
        private void OnPanelMoving()
        {
            // With no items the view is left as it is, including its restrictWithinPanel setting.
            if (_maxCount == 0)
                return;
            _oldStart = _startIndex;
            _oldEndIndex = _endIndex;

            if (IsVertical() || IsHorizontal())
            {
                // The scroll distance is measured from the resting position plus the clip
                // softness, so the softness band counts as already scrolled. A horizontal grid
                // uses x (axis 0) throughout, and its view moves left as it scrolls on.
                int axis = IsVertical() ? 1 : 0;
                float moveDis = (axis == 1 ? 1f : -1f) * (_scrollViewTrans.localPosition[axis] - _scrollViewZeroPos[axis]) + _scrollViewPanel.clipSoftness[axis];
                // The clamp stops overscroll past the start from producing a negative distance.
                moveDis = Math.Max(0f, moveDis);
            
                // Walks cell extents outward from the softness edge until they pass moveDis,
                // leaving _startIndex one past the cell at the near edge. With softness 10, a
                // scroll of 250 (moveDis 260) and cells 100 high, dis goes 110, 210, 310, so
                // _startIndex is 3 and cell 2 spans 210 to 310.
                float dis = _scrollViewPanel.clipSoftness[axis];
                _startIndex = 0;
                while (dis < moveDis && _startIndex < _maxCount)
                {
                    dis += GetCellSize(_startIndex)[axis];
                    _startIndex++;
                }
                if (!_update)    // else 补充： 正常修改方式是遍历这两个数组，然后滚动时将数组里已经超过范围的数据取出来放到_freeCellList中，然后往显示的绘制，
                                 // 但是每次都new 出来个巨大的数组，gc较大，现有的改动方式是只有向下滚动时想出现的滚动是才会触发数组的新建，
                                 // 如果说整体的可显示区域相较于滚动动态区域较小的话， 那么即使有超级多的数据，在fix过程中也不会发生gc
                {
                    float newDis = dis;
                    // During a plain drag, the end grows by one cell when the current range falls
                    // short of the far (bottom or right) edge of the view.
                    for (int i = _startIndex; i <= _oldEndIndex; i++)
                    {
                        newDis += GetCellSize(i)[axis];
                    }
                    // _endIndex still holds the old end at this point, so a drag step adds at most
                    // one cell, capped at the last item.
                    if (newDis < moveDis + _panelSize[axis])
                    {
                        _endIndex++;
                        if (_endIndex >= _maxCount)
                            _endIndex = _maxCount - 1;
                    }
                }
                //下面这部分是否为完全刷新数据的判断，但是内部还存着这几做向上无法刷新的bug
                if (moveDis >= 0f)
                {

                    // Cells are placed again only when the range has moved or a rebuild was
                    // requested.
                    if (_startIndex != _oldStart || _endIndex != _oldEndIndex || _update)
                    {
                        _update = false;
                        // Placement starts from the cell at the near edge, one before _startIndex.
                        _endIndex = Math.Max(0, _startIndex - 1);
                        // Computed before the release, so used plus free is the whole pool. The
                        // flag is set when the first visible cell is close to the end: with 30
                        // items and 10 pooled cells, from first index 19 onward.
                        bool lastPage = _endIndex >= _maxCount - _usedCellList.Count - _freeCellList.Count - 1; //就一页
                        // 先将第一个取出来
                        dis -= GetCellSize(_endIndex)[axis];
                        ReleaseAllCells();
                        // Continuing the example with a view of 400, the limit is 660: cells 2 to
                        // 6 are placed, dis reaches 710, and _endIndex stops at 7.
                        while (dis < (moveDis + _panelSize[axis]) && _endIndex < _maxCount)
                        {
                            // 再开始往多放元素
                            CellInfo info = GetFreeCell();
                            PlaceCell(info, _endIndex);
                            dis += GetCellSize(_endIndex)[axis];
                            _endIndex++;
                        }                                                                  // 这个暂时用来解决向下不能刷新的bug
                        if (lastPage)
                        {
                            // Near the end, each still-free cell is placed on _startIndex - 2,
                            // _startIndex - 3 and so on, stopping at index 0. With _startIndex 3
                            // and five free cells, indices 1 and 0 are filled.
                            var freeCount = _freeCellList.Count;
                            for (int i = 1, freeEndIndx = freeCount; i <= freeEndIndx; ++i)
                            {
                                if (Math.Max(0, _startIndex - 1) - i >= 0)
                                {
                                    CellInfo info = GetFreeCell();
                                    PlaceCell(info, Math.Max(0, _startIndex - 1) - i);
                                }
                            }
                        }
                        
                        // After the loop _endIndex is one past the last placed cell; this makes it
                        // the last placed index.
                        _endIndex--;
                        // Reaching the last item fires the page callback, then _locked blocks
                        // repeats until Unlock runs 0.15 seconds later.
                        if (_endIndex == _maxCount - 1 && !_locked)
                        {
                            _locked = true;
                            StartCoroutine(Unlock());
                            OnChangePageMsg();   // 需要切页时，完全绘制好需要停留一会时进行切换
                        }
                    }
                }
                //补充是否需要弹回不是能动的判断
				
                if (moveDis <= 0f || _endIndex >= _maxCount-1)
                {
                    // At the start of the list, or with the last item shown, the panel pulls the
                    // content back inside; in between, the restriction is off.
                    _scrollView.restrictWithinPanel = true;
                }
                else
                {
                    _scrollView.restrictWithinPanel = false;
                }
            }
        }

        // 发送回调item发生改变
        private void OnItemChangeMsg(CellInfo cellInfo)
        {
            if (_itemChangeCallBack != null)
            {
                // The size is taken after the callback so that it reflects the content the
                // callback has just set.
                _itemChangeCallBack.Invoke(cellInfo);
                // 没改变则永远只差一个
                if (cellInfo.index - _cellSizeList.Count > 1)
                {
                    Debug.LogError("出现非预期情况，请跟踪查找,必然导致bug"); //真正出问题的bug藏着的，这里其实两种情况，一种就是当走getCellSize()时走的这里
                                                                              //第二种情况也就是更偏向于下面判断后的这种情况，还有一种就是bounds刷新数据时机有问题，这个还没彻底找到
                }
                // Only the next unmeasured index is recorded. An index already measured keeps its
                // first size even if its content changes later; ChangeItem is what measures an
                // index again.
                if (cellInfo.index >= _cellSizeList.Count)
                {
                    // Bounds cover the widgets under the cell, relative to the cell itself. The
                    // extents are made positive and stored as (width, height).
                    Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(cellInfo.transCell, false);
                    float height = bounds.max.y - bounds.min.y;
                    if(height < 0)
                    {
                        height = -1 * height;
                    }
                    float width = bounds.max.x - bounds.min.x;
                    if(width < 0)
                    {
                        width = -1 * width;
                    }
                    Vector2 newSize = new Vector2(width ,height);
                    _cellSizeList.Add(newSize);
                }

            }
        }

        // 发送切页回调
        private void OnChangePageMsg()
        {
            if (_itemChangePageCallBack != null)
            {
                _itemChangePageCallBack.Invoke();
            }
        }

        // 给cell塞东西
        private void PlaceCell(CellInfo cellInfo, int index)
        {
            cellInfo.index = index;
            // Registered before the callback and positioned after it, because SetCellPosition
            // reads this cell's own measured size for centred and horizontal layouts.
            _usedCellList.Add(index, cellInfo);
            OnItemChangeMsg(cellInfo);
            SetCellPosition(cellInfo);
        }

        private CellInfo GetFreeCell()
        {
            CellInfo cellInfo = null;
            if (_freeCellList.Count > 0)
            {
                // Takes a cell from the front of the pool when one is available.
                cellInfo = _freeCellList[0];
                _freeCellList.RemoveAt(0);
            }
            else
            {
                GameObject go = (GameObject)GameObject.Instantiate(this._cellTemplate.gameObject);
                UIWidget widget = go.transform.GetComponent<UIWidget>();
                if (widget == null)
                {
                    widget = go.AddComponent<UIWidget>();
                    widget.width = 1;
                    widget.height = 1;
                }
                cellInfo = new CellInfo
                {
                    index = -1,
                    transCell = go.transform,
                    widget = widget
                };
            }
            // 将拖拉组件保证
            UIDragScrollView ui = cellInfo.transCell.GetComponent<UIDragScrollView>();
            if (ui != null)
            {
                // Points a copied drag script at this scroll view so that dragging a cell scrolls
                // the list.
                ui.scrollView = _scrollView;
            }

            Transform transCell = cellInfo.transCell;
            // Cells are parented to the grid, whose local space SetCellPosition's coordinates are
            // in.
            transCell.parent = _grid.transform;
            transCell.LocalNormalize();

            if (!transCell.gameObject.activeSelf)
            {
                transCell.gameObject.SetActive(true);
            }
            // Undoes OnCellReleased, which hides a cell by alpha and turns off its collider
            // instead of deactivating it.
            cellInfo.widget.alpha = 1;
            var ensureCollider = cellInfo.transCell.GetComponent<BoxCollider>();
            if (null != ensureCollider)
            {
                ensureCollider.enabled = true;
            }
            return cellInfo;
        }

        private void SetCellPosition(CellInfo cellInfo)
        {
            if (IsVertical())
            {
                UIWidget widget = cellInfo.transCell.GetComponent<UIWidget>();
                // Top pivots: each cell is lowered from _offest by the heights of the cells before
                // it. With heights 80 and 120, cell 2 sits at _offest - 200.
                if (widget.pivot == UIWidget.Pivot.Top || widget.pivot == UIWidget.Pivot.TopLeft ||
                    widget.pivot == UIWidget.Pivot.TopRight)
                {
                    // Computed on the first placement only and then reused for every cell.
                    if (Math.Abs(_offest - float.MaxValue) < Single.Epsilon)
                    {
                        _offest = _panelSize.y * 0.5f - _grid.transform.localPosition.y + _scrollViewPanel.clipOffset.y + _scrollViewPanel.baseClipRegion.y;
                    }
                    float yPos = _offest;
                    for (int i = 0; i < cellInfo.index; i++)
                    {
                        yPos -= _cellSizeList[i].y;
                    }
                    cellInfo.transCell.localPosition = new Vector3(0, yPos, 0);
                }
                else if (widget.pivot == UIWidget.Pivot.Center)
                {
                    if (Math.Abs(_offest - float.MaxValue) < Single.Epsilon)
                    {
                        // Centre pivots: _offest is lowered by half of cell 0, and each step moves
                        // by half of one cell plus half of the next. With heights 80 and 120, cell
                        // 1 sits 100 below cell 0.
                        _offest = _panelSize.y * 0.5f - _cellSizeList[0].y * 0.5f - _grid.transform.localPosition.y + _scrollViewPanel.clipOffset.y;
                    }
                    float yPos = _offest;
                    for (int i = 0; i < cellInfo.index; i++)
                    {
                        yPos -= _cellSizeList[i].y * 0.5f + _cellSizeList[i + 1].y * 0.5f;
                    }
                    cellInfo.transCell.localPosition = new Vector3(0, yPos, 0);
                }
                else
                {
                    Debug.LogError("还未添加这种情况");
                }
            }
            else
            {
                // Horizontal cells start at x 0 and are spaced centre to centre in the same way,
                // with no offset based on the view.
                float xPos = 0;
                for (int i = 0; i < cellInfo.index; i++)
                {
                    xPos += _cellSizeList[i].x * 0.5f + _cellSizeList[i + 1].x * 0.5f;
                }
                cellInfo.transCell.localPosition = new Vector3(xPos, 0, 0);
            }
        }

        private void OnCellReleased(CellInfo cellInfo)
        {
            if (cellInfo == null)
                return;
            Transform transCell = cellInfo.transCell;
            // The cell stays active and parented. It is renamed, made invisible with alpha 0, and
            // has its collider turned off so it takes no clicks.
            transCell.LocalNormalize();
            transCell.name = "freeItem";
            var ensureCollider = transCell.GetComponent<BoxCollider>();
            if (null != ensureCollider)
            {
                ensureCollider.enabled = false;
            }
            cellInfo.widget.alpha = 0;
        }

        // 释放游戏对象
        private void OnDestroy()
        {
            // Only pooled cells are destroyed here; OnAllDestroy also destroys the ones on screen.
            for (int i = 0; i < _freeCellList.Count; i++)
            {
                GameObject.Destroy(_freeCellList[i].transCell.transform.gameObject);
            }
            _freeCellList.Clear();
        }

        /// <summary>
        /// 释放所有资源（UI关闭的时候调用）
        /// </summary>
		[ExportToLua]
        public void OnAllDestroy()
        {
            OnDestroy();
            foreach (var cell in _usedCellList)
            {
                GameObject.Destroy(cell.Value.transCell.gameObject);
            }
            _usedCellList.Clear();
        }

        /// <summary>
        /// 不让移动出滚动区
        /// </summary>
		[ExportToLua]
        public void DisableSpring()
        {
            _scrollView.DisableSpring();
        }

        /// <summary>
        /// 删除格子
        /// </summary>
        /// <param name="index">格子序号</param>
		[ExportToLua]
        public void DeleteItem(int index)
        {
            // The cached size is removed first so that later sizes shift down to match the data,
            // then Init rebuilds with one fewer item.
            _cellSizeList.RemoveAt(index);
            Init(_maxCount - 1, _cellTemplate);
            _scrollView.InvalidateBounds();
            _scrollView.RestrictWithinBounds(true);
        }

        /// <summary>
        /// 删除多个格子
        /// </summary>
        /// <param name="index">格子序号</param>
		[ExportToLua]
        public void DeleteItems(int[] index)
        {
            for (int i = 0; i < index.Length;i++ )
            {
                // Each RemoveAt shifts the later sizes down, so each index refers to the list as
                // left by the earlier removals. Passing indices in descending order keeps them
                // pointing at the original items.
                _cellSizeList.RemoveAt(index[i]);
            }
            Init(_maxCount - index.Length, _cellTemplate);
            _scrollView.InvalidateBounds();
            _scrollView.RestrictWithinBounds(true);
        }

        /// <summary>
        /// 添加格子
        /// </summary>
        /// <param name="index">格子序号</param>
		[ExportToLua]
        public void AddItem(int index)
        {
            // Accepts any index up to the current count, so a size can be inserted or appended but
            // cannot leave a gap.
            if (index - _cellSizeList.Count > 0)
            {
                return;
            }
            GameObject go = (GameObject)GameObject.Instantiate(_cellTemplate.gameObject);
            UIWidget widget = go.transform.GetComponent<UIWidget>();
            if (widget == null)
            {
                widget = go.AddComponent<UIWidget>();
                widget.width = 1;
                widget.height = 1;
            }
            CellInfo cellInfo = new CellInfo
            {
                index = index,
                transCell = go.transform,
                widget = widget
            };
            // The callback fills a throwaway copy so it can be measured. Unlike OnItemChangeMsg,
            // the size is inserted at index, moving later sizes up.
            _itemChangeCallBack(cellInfo);
            Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(cellInfo.transCell, false);
            float height = bounds.max.y - bounds.min.y;
            if (height < 0)
            {
                height = -1 * height;
            }
            float width = bounds.max.x - bounds.min.x;
            if (width < 0)
            {
                width = -1 * width;
            }
            Vector2 newSize = new Vector2(width, height);

            // Only the size cache changes here; _maxCount and the placed cells stay as they are.
            _cellSizeList.Insert(cellInfo.index, newSize);
            GameObject.Destroy(cellInfo.transCell.gameObject);
            cellInfo = null;
        }

        /// <summary>
        /// 修改格子标准大小
        /// </summary>
        /// <param name="index">格子序号</param>
		[ExportToLua]
        public void ChangeItem(int index)
        {
            // Only an index that has already been measured can be changed.
            if (index >= _cellSizeList.Count)
            {
                Debug.LogError("无法修改不存在的元素");
                return;
            }
            GameObject go = (GameObject)GameObject.Instantiate(_cellTemplate.gameObject);
            UIWidget widget = go.transform.GetComponent<UIWidget>();
            if (widget == null)
            {
                widget = go.AddComponent<UIWidget>();
                widget.width = 1;
                widget.height = 1;
            }
            CellInfo cellInfo = new CellInfo
            {
                index = index,
                transCell = go.transform,
                widget = widget
            };
            _itemChangeCallBack(cellInfo);
            Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(cellInfo.transCell, false);
            float height = bounds.max.y - bounds.min.y;
            if (height < 0)
            {
                height = -1 * height;
            }
            float width = bounds.max.x - bounds.min.x;
            if (width < 0)
            {
                width = -1 * width;
            }
            Vector2 newSize = new Vector2(width, height);
            // The new size replaces the old one, and Init rebuilds with the same count so that
            // positions use it.
            _cellSizeList[index] = newSize;
            GameObject.Destroy(cellInfo.transCell.gameObject);
            cellInfo = null;

            Init(_maxCount, _cellTemplate);
        }

        /// <summary>
        /// Clears _locked 0.15 seconds after the page callback, allowing it to fire again.
        /// </summary>
        private IEnumerator Unlock()
        {
            yield return new WaitForSeconds(0.15f);
            _locked = false;
        }
    }
}
