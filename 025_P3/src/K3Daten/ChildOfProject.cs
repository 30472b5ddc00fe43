namespace K3Daten
{
    /// <summary>
    /// Kinds of project item that belong to a project without being one of its entries in the tree.
    /// </summary>
    public static class ChildOfProject
    {
        public const ProjectBaseTemplate.baseTemplateType KPI = ProjectBaseTemplate.baseTemplateType.KPI;
    }
}
