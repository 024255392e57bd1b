/*
 * Recycles a few cell objects to show a long list in an NGUI UIScrollView, which must sit on this
 * object's parent. GetListRange turns the scroll offset and clip size into an index span with one
 * spare cell on each side. UpdateRange releases cells outside that span into _freeCellList and
 * places cells for new indexes, calling the OnItemChange delegate so the caller fills each one.
 * Drags, momentum and springs all trigger this refresh, and UpdateDataSource rebuilds every cell
 * for a new count. Call SetDelegate before Init, since Init already places and reports the first
 * cells.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using Object = UnityEngine.Object;

namespace MELVERIX
{
    [ExportToLua]
    [RequireComponent(typeof(UIGrid))]
    public class QGridLoop : MonoBehaviour
    {
        [ExportToLua]
        public class CellInfo
        {
            /// <summary>
            /// Data index the cell currently shows, -1 until it is first placed.
            /// </summary>
            public int index;
            public Transform transCell;
            public object param;
            public UIWidget widget;
        };

        public delegate void OnItemChange(CellInfo cellInfo);

        /// <summary>
        /// _oldStart and _oldEnd hold the previous span so UpdateRange can release only cells that
        /// were in it.
        /// </summary>
        private int _oldStart;
        private int _oldEnd;
        private int _startIndex;
        private int _endIndex;
        private int _maxCount;
        private int _visibleCellCount;

        /// <summary>
        /// Forces UpdateRange to rebuild even when the span is unchanged; set by UpdateDataSource
        /// and cleared on the next rebuild with a positive count.
        /// </summary>
        private bool _isDirty = false;

        private OnItemChange _itemChangeCallBack;

        public delegate void OnEndScroll();

        private OnEndScroll _endScrollCallBack;

        private Transform _cachedTrans = null;
        private UIScrollView _scrollView = null;
        private Transform _scrollViewTrans = null;
        private UIPanel _scrollViewPanel = null;
        private UIGrid _grid = null;
        private Vector3 _scrollViewZeroPos = Vector3.zero;

        private bool _firstUpdate = true;
        private Transform _cellTemplate = null;

        /// <summary>
        /// Placed cells keyed by data index, so keys enumerate in ascending order.
        /// </summary>
        private readonly SortedList<int, CellInfo> _usedCellList = new SortedList<int, CellInfo>();
        /// <summary>
        /// Released cells kept for reuse; they stay under the grid, hidden by alpha 0 rather than
        /// deactivated.
        /// </summary>
        private readonly List<CellInfo> _freeCellList = new List<CellInfo>();

        /// <summary>
        /// True from a non-instant scroll until the scroll view stops moving; while set, Update
        /// refreshes the span every frame.
        /// </summary>
        private bool _isSelfSpring = false; 

        private bool IsVertical()
        {
            return _grid != null && _grid.arrangement == UIGrid.Arrangement.Vertical;
        }
        private bool IsHorizontal()
        {
            return _grid != null && _grid.arrangement == UIGrid.Arrangement.Horizontal;
        }


        public void OnDestroy()
        {
            // Destroys pooled cells only; OnAllDestroy also destroys the placed ones.
            for (int i = 0; i < _freeCellList.Count; i++)
            {
                UnityEngine.Object.Destroy(_freeCellList[i].transCell.transform.gameObject);
            }
            _freeCellList.Clear();
        }

        public void OnAllDestroy()
        {
            OnDestroy();
            foreach (var p in _usedCellList)
            {
                Object.Destroy(p.Value.transCell.gameObject);
            }
            _usedCellList.Clear();
        }

        void InitUI()
        {
            // Runs the setup once; a second call keeps the first setup and only logs a warning.
            if (_cachedTrans == null)
            {
                _cachedTrans = this.transform;
                _grid = _cachedTrans.GetComponent<UIGrid>();
                // UIGrid is disabled so it does not lay out children; SetCellPosition places each
                // cell by index instead.
                _grid.enabled = false;
                if (_cachedTrans.parent != null)
                {
                    _scrollView = _cachedTrans.parent.GetComponent<UIScrollView>();
                }
                _scrollViewTrans = _scrollView.transform;
                _scrollViewPanel = _scrollView.panel;
                // The scroll view sizes its content from these custom bounds, which cover all
                // _maxCount cells, not just the few that exist.
                _scrollView.CustomCalculateRelativeWidgetBounds = SimplifiedCalculateRelativeWidgetBounds;
                // Resets before reading the zero position, which all later offsets are measured
                // from.
                _scrollView.ResetPosition();
                _scrollViewZeroPos = _scrollViewTrans.localPosition;
                _scrollView.dragEffect = UIScrollView.DragEffect.RigidlyConstrained;
                _scrollView.onDraging += OnDraging;
                _scrollView.onDragFinished += OnDragFinish;
                _scrollView.onMomentumMove += OnPanelMoving;
                _scrollView.onStoppedMoving += OnPanelStoppedMoving;
                _scrollView.restrictWithinPanel = false;   //保证在翻页不足一页时，也能够复位
            }
            else
            {
                UnityEngine.Debug.LogWarning("This gridLoop has been inited multiple times!");
            }
        }

        [ExportToLua]
        public void Init(int count, int visibleCount, Transform template)
        {
            InitUI();
            _startIndex = _endIndex = 0;
            _visibleCellCount = visibleCount;
            _cellTemplate = template;
            UpdateDataSource(count);
        }

        /// <summary>
        /// 获取列表中当前显示的内容
        /// </summary>
        /// <returns></returns>
        [ExportToLua]
        public CellInfo GetCurrentCell()
        {
            int curIndex = 0;
            if (IsVertical())
            {
                // E.g. vertical with cellHeight 100 and a 250 offset gives index 2, which is
                // returned only if that cell is placed, otherwise null.
                curIndex = (int)(Mathf.Abs(_scrollViewTrans.localPosition.y - _scrollViewZeroPos.y) / _grid.cellHeight);
            }
            else
            {
                curIndex = (int)(Mathf.Abs(_scrollViewTrans.localPosition.x - _scrollViewZeroPos.x) / _grid.cellWidth);
            }
            CellInfo finalInfo = null;
            _usedCellList.TryGetValue(curIndex, out finalInfo);
            return finalInfo;
        }

        [ExportToLua]
		public int GetMaxUsedCell()
		{
			// Keys come in ascending order, so this ends on the largest; -1 when no cell is
			// placed.
			int maxIndex = -1;
			foreach (int index in _usedCellList.Keys)
			{
				if (maxIndex <= index)
				{
					maxIndex = index;
				}
			}
			return maxIndex;
		}

        [ExportToLua]
        public void SetScrollPosition(int index)
        {
			// Jumps instantly only before the first Update; later calls animate with a spring.
			_SetScrollPosition(index, _firstUpdate);
        }

		private void _SetScrollPosition(int index, bool instant)
		{
			// The upper bound is _maxCount, not _maxCount - 1; the distance clamp below keeps the
			// target inside the content.
			index = Mathf.Clamp(index, 0, _maxCount);
			float distance;
			UIPanel panel = _scrollView.panel;
			Vector4 baseClipRegion = panel.baseClipRegion;
			Vector3 target = _scrollViewZeroPos;
			Vector2 scrollViewRange = (panel.clipping == UIDrawCall.Clipping.SoftClip) ? panel.clipSoftness
									: Vector2.zero;
            
			if (IsVertical())
			{
				distance = index * _grid.cellHeight;
				// E.g. cellHeight 100, 20 items, clip height 500, no softness: index 18 wants 1800
				// but is clamped to 2000 - 500 = 1500, the offset that shows the last five.
				distance = Mathf.Clamp(distance + scrollViewRange.y, 0,
					Mathf.Max(0, _maxCount * _grid.cellHeight -
								 baseClipRegion.w + scrollViewRange.y));
				// Vertical content runs downward, so scrolling forward raises y; horizontal
				// content runs rightward, so x decreases.
				target.y += distance;
			}
			else
			{
				distance = index * _grid.cellWidth;
				distance = Mathf.Clamp(distance + scrollViewRange.x, 0,
					Mathf.Max(0, _maxCount * _grid.cellWidth -
								 baseClipRegion.z + scrollViewRange.x));
				target.x -= distance;
			}

			Vector3 relative = target - _scrollViewTrans.localPosition;
			// Moves of one unit or less are skipped.
			if (relative.sqrMagnitude > 1.0)
			{
				if (instant)
				{
					DisableSpring();
					_scrollView.supassLRSTB = true;
					_scrollView.MoveRelative(relative);
					// Refreshes the span right away so cells for the new position are placed
					// within this call.
					OnPanelMoving();
				}
				else
				{
					_scrollView.supassLRSTB = true;
					// Lets Update refresh cells each frame while the spring moves the panel; the
					// spring's onFinished reports the end of the scroll.
					_isSelfSpring = true;
					SpringPanel.Begin(
						_scrollView.panel.gameObject, target, 13f).onFinished
						= OnPanelMovingFinish;
				}
			}
		}

        /// <summary>
        /// 中止spring 运动
        /// </summary>
        public void DisableSpring()
        {
            _scrollView.DisableSpring();
        }

		[ExportToLua]
		public void ResetToBegin(bool instant = false)
		{
			_SetScrollPosition(0, instant);
		}

        [ExportToLua]
		public void SetDelegate(OnItemChange _onItemChange, OnEndScroll _onEndScroll = null)
        {
            _itemChangeCallBack = _onItemChange;
            _endScrollCallBack = _onEndScroll;
        }

        /// <summary>
        /// 刷新当前列表数量
        /// </summary>
        /// <param name="count"></param>
        [ExportToLua]
        public void UpdateDataSource(int count)
        {
            DisableSpring();
			_isDirty = true;
			// A negative count keeps the current count, rebuilding the same list.
			if (count >= 0)
			{
				_maxCount = count;
			}
	        // Every cell goes back to the pool and _isDirty is set, so UpdateRange places and
	        // reports each visible cell again.
	        ReleaseAllCells();
			
			int catchedXPosition = -1;
			//如果bar在最后面，直接设定，否则通过updata range 来设定
			if (_maxCount > 0 
				&& (_maxCount - _startIndex) < _visibleCellCount)
			{
				// Uses the span from before the rebuild: e.g. start 15 with 5 visible and the
				// count cut to 18 leaves 3 items after start, so the view jumps to index 13.
				catchedXPosition = Mathf.Max(0, _maxCount  - _visibleCellCount);
			}
			
			_scrollView.UpdateScrollbars();
			GetListRange();
			UpdateRange();
			if (catchedXPosition > -1)
			{
				_SetScrollPosition(catchedXPosition, true);
			}
        }

        private void OnItemChangeMsg(CellInfo cellInfo)
        {
            if (_itemChangeCallBack != null)
            {
                _itemChangeCallBack(cellInfo);
            }
        }

        /// <summary>
		/// LUA 接受该消息之前需要 DisableSpring()
		/// </summary>
        private void OnEndScrollMsg()
        {
            if (_endScrollCallBack != null)
            {
                _endScrollCallBack();
            }
        }

        private void OnDraging(Vector3 offset)
        {
            OnPanelMoving();
        }

        private void OnDragFinish()
        {

        }

        private void GetListRange()
        {
            _oldStart = _startIndex;
            _oldEnd = _endIndex;
            if (IsVertical())
            {
                float list_pos = _scrollViewTrans.localPosition.y - _scrollViewZeroPos.y;
				// Starts one cell before the first visible one and ends one after the last; e.g.
				// cellHeight 100, offset 250 and clip height 500 give 1 and 8.
				_startIndex = (int)(System.Math.Max(0, list_pos) / _grid.cellHeight - 1);
                _endIndex = (int)((list_pos + _scrollViewPanel.finalClipRegion.w) / _grid.cellHeight + 1);
            }
            else
            {
                float list_pos = _scrollViewZeroPos.x - _scrollViewTrans.localPosition.x;
				_startIndex = (int)(System.Math.Max(0, list_pos) / _grid.cellWidth - 1);
                _endIndex = (int)((list_pos + _scrollViewPanel.finalClipRegion.z) / _grid.cellWidth + 1);
            }
			// Ensures the span holds at least _visibleCellCount + 1 indexes before it is clamped
			// to the list.
			_endIndex = System.Math.Max(_endIndex, _startIndex + _visibleCellCount);
			if (_startIndex <= 0 || _endIndex >= _maxCount - 1)   //如果在翻页不足一页时，也能够复位
			{
				_scrollView.restrictWithinPanel = true;
			}
			else
			{
				_scrollView.restrictWithinPanel = false;
			}
            // Clamping comes after the restrict test, so that test sees the unclamped span; with
            // zero items _endIndex becomes -1.
            _endIndex = System.Math.Min(_endIndex, _maxCount - 1);
			_startIndex = Mathf.Max(0, _startIndex);
        }

        private bool IsCellValid(CellInfo cellInfo)
        {
            if (cellInfo.index >= _startIndex && cellInfo.index <= _endIndex)
            {
                return true;
            }
            return false;
        }

        private void UpdateRange()
        {
			// With no items nothing is placed and _isDirty stays set.
			if (_maxCount <= 0)
			{
				return;
			}
            if ((_startIndex != _oldStart || _endIndex != _oldEnd) || _isDirty)
            {

                if (_isDirty)
                {
                    _isDirty = false;
                    
                }


                // Only the old span is scanned, since cells outside it were already released.
                for (int i = _oldStart; i <= _oldEnd; i++)
                {
                    CellInfo info = null;
                    _usedCellList.TryGetValue(i, out info);
                    if (info != null && !IsCellValid(info))
                    {
                        ReleaseCell(info);
                    }
                }

                for (int i = _startIndex; i <= _endIndex; i++)
                {
                    // Indexes still placed keep their cell and get no callback; only new ones are
                    // placed and reported.
                    if (!_usedCellList.ContainsKey(i))
                    {
                        CellInfo info = GetFreeCell();
                        PlaceCell(info, i);
                    }
                }
            }
        }

        private CellInfo GetFreeCell()
        {
            CellInfo info = null;
            if (_freeCellList.Count > 0)
            {
                info = _freeCellList[0];
                _freeCellList.RemoveAt(0);
            }
            else
            {
                // With the pool empty, a new cell is cloned from the template.
                GameObject gameObj = (GameObject)Instantiate(_cellTemplate.gameObject);
                UIWidget widget = gameObj.transform.GetComponent<UIWidget>();
                // A 1x1 UIWidget is added when the template has none, so release and reuse can
                // hide and show the cell through alpha.
                if (widget == null)
                {
                    widget = gameObj.AddComponent<UIWidget>();
                    widget.width = 1;
                    widget.height = 1;
                }
                info = new CellInfo() { index = -1, transCell = gameObj.transform, widget = widget };
            }

			var drag_scroll = info.transCell.GetComponent<UIDragScrollView>();
			if (drag_scroll != null)
			{
				drag_scroll.scrollView = _scrollView;
			}

            Transform t = info.transCell;
            t.parent = _grid.transform;
            t.LocalNormalize();
            t.gameObject.SetActive(true);
            // Undoes OnCellReleased, which set alpha to 0 and turned the collider off.
            info.widget.alpha = 1;
            BoxCollider collider = info.transCell.GetComponent<BoxCollider>();
            if (null != collider)
            {
                collider.enabled = true;
            }
            return info;
        }

        private void PlaceCell(CellInfo cellInfo, int index)
        {
            cellInfo.index = index;
            // SortedList.Add throws on an existing key; UpdateRange only places indexes not yet in
            // the list.
            _usedCellList.Add(index, cellInfo);
            SetCellPosition(cellInfo);
            cellInfo.transCell.name = index.ToString();
            // 发消息
            OnItemChangeMsg(cellInfo);
        }

        private void OnCellReleased(CellInfo cellInfo)
        {
            if (cellInfo == null)
            {
                return;
            }
            Transform trans = cellInfo.transCell;
            trans.name = "freeItem";
            BoxCollider collider = trans.GetComponent<BoxCollider>();
            if (null != collider)
            {
                collider.enabled = false;
            }
            // The cell stays active and in the hierarchy; only its alpha and collider are turned
            // off.
            cellInfo.widget.alpha = 0;
        }

        private void ReleaseCell(CellInfo cellInfo)
        {
            // 发消息
            OnCellReleased(cellInfo);
            _freeCellList.Add(cellInfo);
            _usedCellList.Remove(cellInfo.index);
        }

        private void ReleaseAllCells()
        {
            // Cells are pooled during enumeration and the list is cleared afterwards, since it
            // cannot be changed while it is being enumerated.
            foreach (var p in _usedCellList)
            {
                CellInfo info = p.Value;
                OnCellReleased(info);
                _freeCellList.Add(info);
            }
            _usedCellList.Clear();
        }

        private void SetCellPosition(CellInfo cellInfo)
        {
            if (IsVertical())
            {
                // Cells run down from the grid origin one cellHeight apart: index 3 with
                // cellHeight 100 sits at y -300, or at x 300 when horizontal.
                cellInfo.transCell.localPosition = new Vector3(0, _grid.cellHeight * cellInfo.index * -1, 0);
            }
            else
            {
                cellInfo.transCell.localPosition = new Vector3(_grid.cellWidth * cellInfo.index, 0, 0);
            }
        }

        public SortedList<int, CellInfo> GetUsedCellList()
        {
            // Returns the live list, not a copy; changing it changes what the grid treats as
            // placed.
            return _usedCellList;
        }

        [ExportToLua]
        public CellInfo GetUsedCell(int index)
        {
            CellInfo cellInfo = null;
            _usedCellList.TryGetValue(index, out cellInfo);
            return cellInfo;
        }

        [ExportToLua]
        public bool CheckIsUsedCell(int index)
        {
            return this.GetUsedCellList().ContainsKey(index);
        }

        public List<CellInfo> GetFreeCellList()
        {
            return _freeCellList;
        }

        private void OnPanelMoving()
        {
            GetListRange();
            UpdateRange();
        }


        private void OnPanelStoppedMoving()
        {
            _isSelfSpring = false;
        }

        private void OnPanelMovingFinish()
        {
            OnEndScrollMsg();
        }

        private Bounds SimplifiedCalculateRelativeWidgetBounds(Transform root, Transform child)
        {
            if (root != null && _cachedTrans != null)
            {
				float halfCellWidth = _grid.cellWidth / 2;
				float halfCellHeight = _grid.cellHeight / 2;
				Vector3 min = new Vector3();
				Vector3 max = new Vector3();
				if(IsVertical())
				{
					// Covers the top edge of cell 0 to the bottom edge of the last cell plus one;
					// 10 cells of height 100 span y -949 to 50.
					min.Set(-halfCellWidth, halfCellHeight * (1 - _maxCount * 2) + 1, 0);
					max.Set(halfCellWidth, halfCellHeight, 0);
				}
				else
				{
					min.Set(-halfCellWidth, -halfCellHeight, 0);
					max.Set(halfCellWidth * (_maxCount * 2 - 1) + 1, halfCellHeight,0);
				}
				// Both corners go from grid space to world space and then into root's space.
				max = _cachedTrans.TransformPoint(max);
				min = _cachedTrans.TransformPoint(min);
				max = root.InverseTransformPoint(max);
				min = root.InverseTransformPoint(min);
				Bounds bounds = new Bounds(min, Vector3.zero);
				bounds.Encapsulate(max);
                return bounds;
            }
			// Before InitUI, or with no root, the bounds are empty.
			return new Bounds(Vector3.zero, Vector3.zero);
        }

        void Update()
        {
            if (_isSelfSpring)
            {
                OnPanelMoving();
                _scrollView.supassLRSTB = true;
            }
            // Clearing this after the first frame makes SetScrollPosition animate from then on.
            if (_firstUpdate)
            {
                _firstUpdate = false;
            }
        }
    }

}
