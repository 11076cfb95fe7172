namespace BrariVan.Core.Localization
{
    /// <summary>Metadata ids of labels shared by the whole user interface.</summary>
    public enum GiiLabelCode
    {
        InformationTitle = 10001,
        NotAuthorizedToTakeAction = 10002
    }
}
