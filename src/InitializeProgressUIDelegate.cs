/// <summary>
/// What the start-up screen shows while GameInitializeSequence walks its entries: the title of the
/// entry under way.
/// </summary>
public interface InitializeProgressUIDelegate
{
    void SetTitle(string title);
}
