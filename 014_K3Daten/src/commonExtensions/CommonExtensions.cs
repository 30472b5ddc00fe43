/*
 * An internal class whose only member is a parameterless constructor that does nothing.
 */
namespace K3Daten.commonExtensions
{
    class CommonExtensions
    {
        public CommonExtensions()
        {

        }

       
    }
}
