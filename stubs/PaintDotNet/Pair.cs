// Stand-in for the host editor's API: two values, as a vector property holds them.
namespace PaintDotNet
{
    public struct Pair<T, U>
    {
        public Pair(T first, U second)
        {
            First = first;
            Second = second;
        }

        public T First { get; }
        public U Second { get; }
    }

    public static class Pair
    {
        public static Pair<T, U> Create<T, U>(T first, U second)
        {
            return new Pair<T, U>(first, second);
        }
    }
}
