namespace JALDANIA.Mobile.Core
{
    /// <summary>
    /// Keys of the data status properties kept in the local database.
    /// </summary>
    public enum PropertyKey
    {
        LAST_UPDATE_DAY,
        PROFILE_ID,
        XMPP_USERNAME,
        XMPP_PASSWORD
    }

    public enum BookmarkType
    {
        Session,
        Abstract
    }

    public enum FloorPlanType
    {
        ROOM,
        EXHIBITION,
        GVEXHIBITION
    }

    public enum SystemMessageCmd
    {
        RcvAck
    }
}
