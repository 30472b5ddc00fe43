namespace K3Daten.Data.ContactAddressSelection
{
    /// <summary>
    /// The selections of the export screen whose check boxes are named after them: contact kinds and address kinds.
    /// </summary>
    public enum ContactAddressSelectionUIProperty
    {
        KontaktArtSelection,
        AdressArtSelection
    }
}
