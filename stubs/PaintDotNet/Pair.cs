// Stand-in for the host editor's API: two values held together, as a 2-D vector property's value.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PaintDotNet
{
    [Serializable]
    public struct Pair<T, U> : IEquatable<Pair<T, U>>
    {
        private readonly T first;
        private readonly U second;

        public Pair(T first, U second)
        {
            this.first = first;
            this.second = second;
        }

        public T First { get { return first; } }
        public U Second { get { return second; } }

        public bool Equals(Pair<T, U> other)
        {
            return EqualityComparer<T>.Default.Equals(first, other.first) && EqualityComparer<U>.Default.Equals(second, other.second);
        }

        public override bool Equals(object obj)
        {
            return obj is Pair<T, U> && Equals((Pair<T, U>)obj);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(first) * 31 + EqualityComparer<U>.Default.GetHashCode(second);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", first, second);
        }
    }

    public static class Pair
    {
        public static Pair<T, U> Create<T, U>(T first, U second)
        {
            return new Pair<T, U>(first, second);
        }
    }
}
