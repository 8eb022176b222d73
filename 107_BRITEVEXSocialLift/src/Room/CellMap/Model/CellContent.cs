/*
 * Identifies what occupies a map cell as a content type plus an id, with value equality so
 * contents can be compared and used as dictionary keys.
 */
using System;
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Room.CellMap.Model
{
    public struct CellContent
    {
        /// <summary>
        /// Sentinel that pairs the Unknown type with Id -1; it equals any other content built from
        /// those two values.
        /// </summary>
        public static CellContent Unknown = new CellContent(CellContentType.Unknown, -1);

        public readonly CellContentType ContentType;
        public readonly int Id;

        public CellContent(CellContentType contentType, int id)
        {
            ContentType = contentType;
            Id = id;
        }

        public bool Equals(CellContent other)
        {
            return ContentType == other.ContentType && Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            // A null or a boxed value of another type returns false instead of throwing on the
            // cast.
            return obj is CellContent && Equals((CellContent)obj);
        }

        public override int GetHashCode()
        {
            // Multiplying the type by 397 before the XOR keeps the same Id under different types
            // from hashing alike; equal contents always hash equal.
            return ((int)ContentType * 397) ^ Id;
        }

        public static bool operator ==(CellContent left, CellContent right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(CellContent left, CellContent right)
        {
            return !left.Equals(right);
        }
    }
}
