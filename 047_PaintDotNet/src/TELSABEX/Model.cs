using System.Collections.Generic;

namespace TELSABEX
{
    /// <summary>Groups of triangles, each group an unindexed list of textured vertices.</summary>
    public class Model
    {
        private readonly List<Group> groups = new List<Group>();

        public class Vertex
        {
            public float X;
            public float Y;
            public float Z;
            public float Tu1;
            public float Tv1;

            public Vertex(float x, float y, float z, float tu1, float tv1)
            {
                X = x;
                Y = y;
                Z = z;
                Tu1 = tu1;
                Tv1 = tv1;
            }
        }

        public class Group
        {
            /// <summary>
            /// Vertex order is kept as given, since there is no index list.
            /// </summary>
            public Vertex[] Vertices;

            public Group(Vertex[] vertices)
            {
                Vertices = vertices;
            }

            public int VertexCount
            {
                get { return Vertices.Length; }
            }
        }

        public int GroupCount
        {
            get { return groups.Count; }
        }

        /// <summary>
        /// The index runs 0..GroupCount-1; other values make the list indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Group GetGroup(int index)
        {
            return groups[index];
        }

        /// <summary>
        /// Groups are kept in the order they were added; null is not rejected.
        /// </summary>
        public void AddGroup(Group group)
        {
            groups.Add(group);
        }
    }
}
