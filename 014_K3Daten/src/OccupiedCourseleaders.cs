/*
 * Pairs a course leader's integer TNID with a text reason for being occupied, as two plain get/set
 * properties over private fields with no checks or other logic.
 */
namespace K3Daten
{
    public class OccupiedCourseleaders
    {
        private int tNIDofCourseLeader;
        private string occupiedReason;

        public int TNIDofCourseLeader
        {
            get
            {
                return this.tNIDofCourseLeader;
            }

            set
            {
                this.tNIDofCourseLeader = value;
            }
        }

        public string OccupiedReason
        {
            get
            {
                return this.occupiedReason;
            }

            set
            {
                this.occupiedReason = value;
            }
        }
    }
}
