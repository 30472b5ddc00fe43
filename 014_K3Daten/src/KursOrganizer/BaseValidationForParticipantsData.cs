using System;

namespace KursOrganizer
{
    /// <summary>
    /// One rule for the data a person must have (CProperties.UserDataToValidate): the fields
    /// (separated by ';') of a table, or a contact method and, if set, its required value.
    /// </summary>
    [Serializable]
    public class BaseValidationForParticipantsData
    {
        public enum tblNameToCheck { Teilnehmer, tblAdress, Kontakte, Teilnehmer_Felder, DebKreitoren }

        public tblNameToCheck TableTocheck { get; set; }
        public string FieldToValidate { get; set; }
        public string TermToCheck { get; set; }
        public string TermValueToCheck { get; set; }
    }
}
