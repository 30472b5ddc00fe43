using System;

namespace K3Daten.Data
{
    /// <summary>
    /// A line of the survey statistics (centralTempDataStore.dataToDisplayFromSurveys).
    /// </summary>
    public class surveyDataStatistics
    {
    }
}
