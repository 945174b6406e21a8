/*
 * Treats two DateTime values as equal when they fall on the same calendar day, ignoring the time.
 */
using System;
using System.Collections.Generic;

internal class DateEqualityComparer : IEqualityComparer<DateTime>
{
    public bool Equals(DateTime x, DateTime y)
    {
        return x.Date == y.Date;
    }

    public int GetHashCode(DateTime obj)
    {
        return obj.Date.GetHashCode();
    }
}
