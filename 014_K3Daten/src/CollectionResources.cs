namespace K3Daten
{
    /// <summary>
    /// Subjects of the sample tasks that DataHelper.GenerateTasks creates, per task category.
    /// </summary>
    public static class CollectionResources
    {
        public static readonly string[] OfficeTasks = { "Angebot erstellen", "Rechnungen prüfen", "Kursunterlagen drucken", "Teilnehmerliste versenden" };
        public static readonly string[] HouseTasks = { "Seminarraum vorbereiten", "Beamer prüfen", "Getränke auffüllen" };
        public static readonly string[] ShoppingTasks = { "Büromaterial bestellen", "Flipchart-Papier kaufen", "Moderationskarten kaufen" };
    }

    public enum TaskPriority { Low, Normal, High }
}
