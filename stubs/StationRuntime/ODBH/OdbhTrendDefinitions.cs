// Stand-in for the trend-definition table of the operator station's operation database, which
// can't be had here. It holds the trend tag definitions the station has loaded (through
// StationRuntime.OperationDatabase) and answers the native OdTrTagDef query from them.
using System;
using System.Collections.Generic;

internal static unsafe partial class Module1
{
    private static readonly List<_OdtTrTagDef> trendTagDefinitions = new List<_OdtTrTagDef>();

    /// <summary>Loads one trend tag definition into the table.</summary>
    internal static void AddTrTagDef(_OdtTrTagDef definition)
    {
        lock (trendTagDefinitions)
        {
            trendTagDefinitions.Add(definition);
        }
    }

    /// <summary>
    /// OdTrTagDef: the definitions whose tag is the given one (the plant name is not stored in a
    /// definition) and, for a group number other than 0, whose group is that one; from the
    /// start-th match on, at most max of them (0: all), into a new block of the native heap the
    /// caller frees with sy; 0 (count may be 0).
    /// </summary>
    internal static uint OdTrTagDef(byte* tagName, int start, int max, int groupNo, _OdtTrTagDef** definitions, int* count)
    {
        List<_OdtTrTagDef> found = new List<_OdtTrTagDef>();
        lock (trendTagDefinitions)
        {
            foreach (_OdtTrTagDef definition in trendTagDefinitions)
            {
                _OdtTrTagDef d = definition;
                if (SameText(d.tagName, tagName, 16) && (groupNo == 0 || d.groupNo == groupNo))
                {
                    found.Add(d);
                }
            }
        }
        int n = Math.Max(0, found.Count - start);
        if (max > 0 && n > max)
        {
            n = max;
        }
        _OdtTrTagDef* block = (_OdtTrTagDef*)@new((uint)(Math.Max(n, 1) * sizeof(_OdtTrTagDef)));
        for (int i = 0; i < n; i++)
        {
            block[i] = found[start + i];
        }
        *definitions = block;
        *count = n;
        return 0;
    }

    private static bool SameText(byte* a, byte* b, int length)
    {
        for (int i = 0; i < length; i++)
        {
            if (a[i] != b[i])
            {
                return false;
            }
            if (a[i] == 0)
            {
                return true;
            }
        }
        return true;
    }
}
