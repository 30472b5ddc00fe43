using K3Daten;

namespace k3Projects
{
    /// <summary>
    /// What the main window offers its child screens: open a project, or a project item in its project.
    /// </summary>
    public interface Ip3ProjectConnector
    {
        void OpenProjectsSelectedFromChildForms(Projects projects);

        void OpenProject(ProjectBaseTemplate basetemplate);
    }
}
