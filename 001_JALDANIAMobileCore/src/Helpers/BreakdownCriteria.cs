/*
 * Enums naming the keys by which session, abstract, exhibitor and people lists are grouped into
 * sections.
 */
namespace JALDANIA.Mobile.Core.Helpers
{
    public enum SessionBreakdownCriteria
    {
        SessionType,
        Track,
        RoomId,
        StartTime,
        ByItinerary
    }

    public enum AbstractBreakdownCriteria
    {
        Category,
        Track,
        Type
    }

    public enum ExhibitorBreakdownCriteria
    {
        FirstLetter
    }

    public enum PeoplesBreakdownCriteria
    {
        SearchList
    }
}
