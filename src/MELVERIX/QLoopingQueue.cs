/*
 * Fixed-capacity ring buffer backed by a List that grows up to the capacity as elements arrive.
 * Add writes at the logical end and, when full, either overwrites the oldest element or drops the
 * new one; Pop discards the oldest, and Peek reads by position counted from the oldest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QLoopingQueue<TV>
    {
        private int _maxSize = 10;
        private int _startIndex = 0;
        private int _count = 0;

        bool overwrite = true;

        private TV _defaultValue = default(TV);
        private List<TV> _list = null;

        /// <summary>
        /// A non-positive maxSize falls back to 10; defaultValue is what Peek returns for an
        /// out-of-range index.
        /// </summary>
        public QLoopingQueue(int maxSize, bool overwrite, TV defaultValue)
        {
            _maxSize = maxSize > 0 ? maxSize : _maxSize;
            _list = new List<TV>(_maxSize);
            this.overwrite = overwrite;
            _defaultValue = defaultValue;
        }

        public int Count
        {
            get
            {
                return _count;
            }
        }

        /// <summary>
        /// Physical slot just past the newest element, wrapping at the capacity.
        /// </summary>
        private int BlankStartIndex
        {
            get
            {
                return (_count + _startIndex) % _maxSize;
            }
        }

        public void Clear()
        {
            _startIndex = _count = 0;
            _list.Clear();
        }

        public void Add(TV ele)
        {
            var blankIndex = BlankStartIndex;
            if (blankIndex < _list.Count)
            {
                if (overwrite || _count < _maxSize)
                {
                    _list[blankIndex] = ele;
                }
                else
                {
                    return;
                }
            }
            else
            {
                _list.Add(ele);
            }
            _count = Mathf.Clamp(_count + 1, 0, _maxSize);
            // Keeps the start in place while the buffer grows; when full it advances by one,
            // dropping the oldest. Example: capacity 3, full from slot 0, Add writes slot 0 and
            // start becomes (0+1-3+3)%3 = 1.
            _startIndex = (blankIndex + 1 - _count + _maxSize) % _maxSize;
        }

        /// <summary>
        /// Only advances the start; the old slot keeps its value until Add overwrites it.
        /// </summary>
        public void Pop()
        {
            if (_count > 0)
            {
                _startIndex = (_startIndex + 1) % _maxSize;
                _count = Mathf.Clamp(_count - 1, 0, _maxSize);
            }
        }

        public TV Peek(int i)
        {
            TV result = _defaultValue;
            Peek(i, ref result, _defaultValue);
            return result;
        }

        public TV PeekLast()
        {
            return Peek(_count - 1);
        }

        /// <summary>
        /// Index 0 is the oldest element and Count-1 the newest; an index outside that logs a
        /// warning and yields defaultValue.
        /// </summary>
        private bool Peek(int i, ref TV value, TV defaultValue)
        {
            if (_count < 1 || i < 0 || i >= _count)
            {
                Debug.LogWarning("LoopArry Peek index out of range : " + i + ", " + _count);
                value = defaultValue;
                return false;
            }

            var index = (_startIndex + i) % _maxSize;
            value = _list[index];
            return true;
        }
    }
}
