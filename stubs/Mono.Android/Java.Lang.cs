// Stand-in for the Android host: the Java.Lang and Android.Runtime types that the app uses, as plain
// .NET classes. Not the real Mono.Android binding.
using System.Collections;
using System.Collections.Generic;

namespace Java.Lang
{
    public class Object
    {
        public Class Class => new Class(GetType().Name);
    }

    public class Class
    {
        public Class(string simpleName)
        {
            SimpleName = simpleName;
        }

        public string SimpleName { get; }
    }

    public interface ICharSequence
    {
        int Length();
    }

    public class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public int Length() => value.Length;

        public override string ToString() => value;
    }

    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message)
        {
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer
    }

    public class JavaList<T> : Java.Lang.Object, IEnumerable<T>
    {
        private readonly List<T> items = new List<T>();

        /// <summary>
        /// The indexer is get-only in this stub, while the JavaList&lt;T&gt; of Mono.Android also
        /// has a setter.
        /// </summary>
        public T this[int index] => items[index];

        public int Count => items.Count;

        public int Size() => items.Count;

        public void Add(T item) => items.Add(item);

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
