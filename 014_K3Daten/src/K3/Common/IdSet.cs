/*
 * Immutable keys made of one to four nullable int ids that compare by value. Each class checks its
 * ids place by place, where two nulls in the same place match. Equals(object) casts with as, so a
 * set of another class or size compares unequal. Hash codes are built from the same ids, so equal
 * sets always hash alike and can serve as Dictionary or HashSet keys.
 */
using System;

namespace K3.Common
{
    /// <summary>
    /// A fixed combination of ids (missing ids as null) that is equal to another combination of the
    /// same ids in the same places.
    /// </summary>
    public interface IIdSet
    {
    }

    public sealed class IdSet1 : IIdSet, IEquatable<IdSet1>
    {
        public IdSet1(int? id1)
        {
            Id1 = id1;
        }

        public int? Id1 { get; }

        public bool Equals(IdSet1 other) => other != null && Id1 == other.Id1;
        public override bool Equals(object obj) => Equals(obj as IdSet1);
        /// <summary>
        /// Nullable&lt;int&gt; hashes to 0 when it has no value, so IdSet1(null) and IdSet1(0)
        /// share a hash yet are not equal, since null == 0 is false for int?.
        /// </summary>
        public override int GetHashCode() => Id1.GetHashCode();
    }

    public sealed class IdSet2 : IIdSet, IEquatable<IdSet2>
    {
        public IdSet2(int? id1, int? id2)
        {
            Id1 = id1;
            Id2 = id2;
        }

        public int? Id1 { get; }
        public int? Id2 { get; }

        public bool Equals(IdSet2 other) => other != null && Id1 == other.Id1 && Id2 == other.Id2;
        public override bool Equals(object obj) => Equals(obj as IdSet2);
        /// <summary>
        /// Tuple.Create hashes its items in order, so IdSet2(1, null) and IdSet2(null, 1), which
        /// are unequal, need not collide.
        /// </summary>
        public override int GetHashCode() => Tuple.Create(Id1, Id2).GetHashCode();
    }

    public sealed class IdSet3 : IIdSet, IEquatable<IdSet3>
    {
        public IdSet3(int? id1, int? id2, int? id3)
        {
            Id1 = id1;
            Id2 = id2;
            Id3 = id3;
        }

        public int? Id1 { get; }
        public int? Id2 { get; }
        public int? Id3 { get; }

        public bool Equals(IdSet3 other) => other != null && Id1 == other.Id1 && Id2 == other.Id2 && Id3 == other.Id3;
        public override bool Equals(object obj) => Equals(obj as IdSet3);
        public override int GetHashCode() => Tuple.Create(Id1, Id2, Id3).GetHashCode();
    }

    public sealed class IdSet4 : IIdSet, IEquatable<IdSet4>
    {
        public IdSet4(int? id1, int? id2, int? id3, int? id4)
        {
            Id1 = id1;
            Id2 = id2;
            Id3 = id3;
            Id4 = id4;
        }

        public int? Id1 { get; }
        public int? Id2 { get; }
        public int? Id3 { get; }
        public int? Id4 { get; }

        public bool Equals(IdSet4 other) => other != null && Id1 == other.Id1 && Id2 == other.Id2 && Id3 == other.Id3 && Id4 == other.Id4;
        public override bool Equals(object obj) => Equals(obj as IdSet4);
        public override int GetHashCode() => Tuple.Create(Id1, Id2, Id3, Id4).GetHashCode();
    }
}
