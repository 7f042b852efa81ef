/*
 * Holds the game clock; SkipNight moves it to the next 06:00, which is the same day from 03:00 and
 * the next day from 06:00 or later.
 */
using System;

public class TimeController : Singleton<TimeController>
{
    public DateTime currentTime;

    public void SkipNight()
    {
        DateTime morning = currentTime.Date.AddHours(6);

        if (currentTime < morning)
        {
            currentTime = morning;
        }
        else
        {
            currentTime = morning.AddDays(1);
        }
    }
}
