// Stand-in for the CircularBuffer package (not served by NuGet): a fixed-capacity ring buffer
// with only the members SerialComm calls. Pushing onto a full buffer drops the oldest item.
using System;
using System.Collections;
using System.Collections.Generic;

namespace CircularBuffer
{
    public class CircularBuffer<T> : IEnumerable<T>
    {
        private readonly T[] _buffer;
        private int _start;
        private int _size;

        public CircularBuffer(int capacity)
        {
            if (capacity < 1)
                throw new ArgumentException("Circular buffer cannot have negative or zero capacity.", nameof(capacity));
            _buffer = new T[capacity];
        }

        public int Capacity { get { return _buffer.Length; } }

        public int Size { get { return _size; } }

        public void PushBack(T item)
        {
            _buffer[(_start + _size) % _buffer.Length] = item;
            if (_size == _buffer.Length)
                _start = (_start + 1) % _buffer.Length;
            else
                _size++;
        }

        public void PopFront()
        {
            if (_size == 0)
                throw new InvalidOperationException("Cannot take elements from an empty buffer.");
            _buffer[_start] = default(T);
            _start = (_start + 1) % _buffer.Length;
            _size--;
        }

        public T[] ToArray()
        {
            T[] items = new T[_size];
            for (int i = 0; i < _size; i++)
                items[i] = _buffer[(_start + i) % _buffer.Length];
            return items;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < _size; i++)
                yield return _buffer[(_start + i) % _buffer.Length];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
