/*
 * Interns strings into shared objects, each with a sequential integer ID, so that equality and
 * hashing compare integers. Make looks up or creates the instance under a lock on a static
 * dictionary. The implicit conversion from string goes through Make, so equal text always maps to
 * the same object and ID.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.LineAllocator
{
	public class FastString : IEquatable<FastString>
	{
        private int stringId;
        private string str;

        protected FastString(int id, string str)
        {
            this.str = str;
            this.stringId = id;
        }

        public int Id
        {
            get
            {
                return this.stringId;
            }
        }

        public string String { get { return str; } }

        /// <summary>
        /// Shared by all threads for the life of the process; entries are never removed.
        /// </summary>
        private static Dictionary<string, FastString> stringsCollection = new Dictionary<string, FastString>(1000);

        private static int lastStringId = 0;

        public static FastString Make(string str)
        {
            // A null string gives null rather than an instance.
            FastString result = null;
            if (str != null)
            {
                lock (stringsCollection)
                {
                    if (!(stringsCollection.TryGetValue(str, out result)))
                    {
                        // IDs start at 0 and go up by one for each new distinct string, so the
                        // first three distinct strings get 0, 1 and 2.
                        result = new FastString(lastStringId, str);
                        stringsCollection[str] = result;
                        lastStringId++;
                    }
                }
            }
            return result;
        }

        public static implicit operator FastString(string str)
        {
            return FastString.Make(str);
        }

        public static bool Equals(FastString s1, FastString s2)
        {
            // Two nulls compare equal, and a null against a non-null compares unequal.
            if (ReferenceEquals(s1, s2))
                return true;

            if ((ReferenceEquals(s1, null)) || (ReferenceEquals(s2, null)))
                return false;

            return s1.Id == s2.Id;

        }

        public static bool operator ==(FastString s1, FastString s2)
        {
            return FastString.Equals(s1, s2);
        }

        public static bool operator !=(FastString s1, FastString s2)
        {
            return !(FastString.Equals(s1, s2));
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            var str = obj as FastString;
            if (str != null)
            {
                result = this.Equals(str);
            }
            return result;
        }

        public bool Equals(FastString obj)
        {
            return stringId == obj.stringId;
        }

        /// <summary>
        /// The ID is unique for each distinct string, so it serves directly as the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return stringId;
        }

        public override string ToString()
        {
            return str;
        }
    }
}
