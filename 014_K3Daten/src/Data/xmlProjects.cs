using System;
using System.Xml.Serialization;

namespace K3Daten.Data
{
    /// <summary>
    /// The project list that the video content source returns (read with XmlSerializer by GetIMSData).
    /// </summary>
    [XmlRoot("projects")]
    public class xmlProjects
    {
        [XmlElement("project")]
        public xmlProject[] project { get; set; }
    }

    /// <summary>
    /// One video project; all values as sent (text).
    /// </summary>
    public class xmlProject
    {
        public string ID { get; set; }
        public string ProductID { get; set; }
        public string ProjectName { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string ChannelID { get; set; }
        public string URL { get; set; }
        public string Length { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string repGuids { get; set; }
    }
}
