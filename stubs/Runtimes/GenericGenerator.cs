// Stands in for the Boo.Lang generator base classes (GenericGenerator<T> and
// GenericGeneratorEnumerator<T>) that the compiled UnityScript coroutines in src/ derive from.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
    /// <summary>A re-startable sequence: each GetEnumerator call runs the generator body anew.</summary>
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A state machine: MoveNext switches on _state, and each step returns Yield(nextState, value);
    /// the last step calls YieldDefault(1) and returns false.
    /// </summary>
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected int _state;
        protected T _current;

        public T Current => _current;

        object IEnumerator.Current => _current;

        public abstract bool MoveNext();

        public void Reset() => throw new NotSupportedException("A generator cannot be reset.");

        public void Dispose() { }

        protected bool Yield(int state, T value)
        {
            _state = state;
            _current = value;
            return true;
        }

        protected bool YieldDefault(int state) => Yield(state, default(T));
    }
}
