/*
 * Plain data holder for one channel-list entry: start and end time, course number, course name and
 * room, each a get/set property over a private field.
 */
using System;

namespace K3Daten;

public class ChannelListSerie
{
    /// <summary>
    /// For expando dictionary- see CreateKanäleListeBetweenDates
    /// </summary>
    private DateTime startTime;
    /// <summary>
    /// No check ties the two times together, so EndTime may be set earlier than StartTime.
    /// </summary>
    public DateTime StartTime
    {
        get { return startTime; }
        set { startTime = value; }
    }
    private DateTime endTime;
    public DateTime EndTime
    {
        get { return endTime; }
        set { endTime = value; }
    }
    private string coursenumber;
    public string Coursenumber
    {
        get { return coursenumber; }
        set { coursenumber = value; }
    }
    private string courseName;
    public string CourseName
    {
        get { return courseName; }
        set { courseName = value; }
    }
    private string room;
    public string Room
    {
        get { return room; }
        set { room = value; }
    }
}
