namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    /// <summary>
    /// What the container hands every content page; the pages only pass it to their base.
    /// </summary>
    public interface IMasterContentPageArgs
    {
    }
}
