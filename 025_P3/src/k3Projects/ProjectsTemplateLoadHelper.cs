namespace k3Projects
{
    /// <summary>
    /// State of reopening a customer's saved tabs: the customer (repGuid) and the count of items opened.
    /// </summary>
    public class ProjectsTemplateLoadHelper
    {
        public string ProjectID { get; set; }

        public int OpenIssues { get; set; }
    }
}
