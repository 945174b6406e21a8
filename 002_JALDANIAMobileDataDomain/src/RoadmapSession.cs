/*
 * Serializable pair of a roadmap id and a session id; two instances with the same pair are equal
 * and hash alike.
 */
namespace JALDANIA.Mobile.Data.Domain
{
    using System.Runtime.Serialization;
    
    [DataContract]
    public class RoadmapSession
    {
        [DataMember]
        public virtual int RoadmapId { get; set; }

        [DataMember]
        public virtual int SessionId { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var otherCast = obj as RoadmapSession;

            if (otherCast == null)
                return false;

            if(this.RoadmapId == otherCast.RoadmapId 
                && this.SessionId == otherCast.SessionId)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The separator keeps pairs distinct: 1 and 23 give "1A|B23" while 12 and 3 give
            // "12A|B3", not both "123".
            return (this.RoadmapId + @"A|B" + this.SessionId).GetHashCode();
        }
    }
}
