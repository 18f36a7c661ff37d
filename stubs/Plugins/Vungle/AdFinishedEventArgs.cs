// Stand-in for the Vungle ads SDK, AdFinishedEventArgs: how a shown ad ended.
public class AdFinishedEventArgs
{
    public bool IsCompletedView { get; set; }
}
