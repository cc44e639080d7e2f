namespace ANN_Usability_Test.Droid
{
    /// <summary>
    /// Placeholder: 19 views import the namespace of an earlier app project (ANN_Usability_Test.Droid) that holds nothing they use.
    /// </summary>
    internal static class cPlaceholder
    {
    }
}
