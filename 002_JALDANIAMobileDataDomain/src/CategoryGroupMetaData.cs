/*
 * Describes a named group of categories on a track, given as an inclusive number range, and
 * expands that range into prefix strings. The constructor sets every property except Id, which
 * stays 0 until it is assigned.
 */
using System.Collections.Generic;

namespace JALDANIA.Mobile.Data.Domain
{
    public class CategoryGroupMetaData
    {
        public int Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Track
        {
            get;
            set;
        }

        public int RangeStart
        {
            get;
            set;
        }

        public int RangeEnd
        {
            get;
            set;
        }

        public CategoryGroupMetaData(string name, string track, int start, int end)
        {
            this.Name = name;
            this.Track = track;
            this.RangeStart = start;
            this.RangeEnd = end;
        }

        /// <summary>
        /// Appends each number from RangeStart to RangeEnd inclusive to Track. For example, Track
        /// "T" with range 3..5 gives "T3", "T4", "T5". If RangeStart is greater than RangeEnd, the
        /// list is empty. A null Track concatenates as empty, giving just the numbers.
        /// </summary>
        public List<string> GetAllPrefix()
        {
            List<string> prefixes = new List<string>();

            for(int i=this.RangeStart; i<=this.RangeEnd; i++)
            {
                prefixes.Add(this.Track+i.ToString());
            }

            return prefixes;
        }
    }
}
