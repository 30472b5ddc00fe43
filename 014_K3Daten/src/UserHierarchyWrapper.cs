/*
 * Data holders: a wrapper listing segments, each an ID with participant ints; both lists start
 * null.
 */
using System.Collections.Generic;
namespace K3Daten;
public class SegmentUserS
{
    public string ID { get; set; }
    public List<int> ParticipantsList { get; set; }
    public SegmentUserS()
    {

    }
}
public class UserHierarchyWrapper
{
    public List<SegmentUserS> SegmentsList { get; set; }
    public UserHierarchyWrapper()
    {

    }
}
