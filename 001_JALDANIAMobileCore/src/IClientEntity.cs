namespace JALDANIA.Mobile.Core
{
    /// <summary>
    /// Marks the classes stored in the local database.
    /// </summary>
    public interface IClientEntity
    {
    }
}
