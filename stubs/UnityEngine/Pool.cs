// Stand-in for UnityEngine.Pool's ObjectPool: creates on demand, keeps released objects for reuse,
// and Clear destroys the ones it keeps.
using System;
using System.Collections.Generic;

namespace UnityEngine.Pool
{
    public interface IObjectPool<T> where T : class
    {
        T Get();
        void Release(T element);
        void Clear();
    }

    public class ObjectPool<T> : IObjectPool<T> where T : class
    {
        readonly Stack<T> _inactive = new();
        readonly Func<T> _create;
        readonly Action<T> _onGet, _onRelease, _onDestroy;

        /// <summary>
        /// collectionCheck and maxSize are ignored here, while Unity's pool throws on a double
        /// release and destroys objects released past maxSize.
        /// </summary>
        public ObjectPool(Func<T> createFunc, Action<T> actionOnGet = null, Action<T> actionOnRelease = null,
            Action<T> actionOnDestroy = null, bool collectionCheck = true, int defaultCapacity = 10, int maxSize = 10000)
        {
            (_create, _onGet, _onRelease, _onDestroy) = (createFunc, actionOnGet, actionOnRelease, actionOnDestroy);
        }

        public T Get()
        {
            var element = _inactive.Count > 0 ? _inactive.Pop() : _create();
            _onGet?.Invoke(element);
            return element;
        }

        public void Release(T element)
        {
            _onRelease?.Invoke(element);
            _inactive.Push(element);
        }

        public void Clear()
        {
            while (_inactive.Count > 0)
                _onDestroy?.Invoke(_inactive.Pop());
        }
    }
}
