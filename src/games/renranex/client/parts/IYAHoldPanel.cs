namespace games.renranex.client.parts
{
    /// <summary>
    /// The row of cells held dice sit in, as the landscape game panel shows and hides it.
    /// </summary>
    public interface IYAHoldPanel
    {
        void SetVisible(bool visible);
    }
}
