// Stand-in for the trend-definition table of the operator station's operation database, which
// can't be had here. It answers the native OdTrTagDef query from the engineering project that the
// tag's plant name names: the file <project>/TRENDTAG.tsv, found through ProjectFolder (registry
// TOP; stubs/EngineeringProject/LAYOUT.md) and read at each query. Its columns are the fields of
// _OdtTrTagDef in their order: reference station, reference block, own block, group, pen, tag,
// item, array 1, array 2, gathering period, gathering type.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using EngineeringProject;

internal static unsafe partial class Module1
{
    /// <summary>
    /// OdTrTagDef: the definitions of the plant's project whose tag is the given one and, for a
    /// group number other than 0, whose group is that one; from the start-th match on, at most
    /// max of them (0: all), into a new block of the native heap the caller frees with
    /// OperatorDeleteArray; 0 (count may be 0).
    /// </summary>
    internal static uint OdTrTagDef(byte* plantName, byte* tagName, int start, int max, int groupNo, _OdtTrTagDef** definitions, int* count)
    {
        List<_OdtTrTagDef> found = new List<_OdtTrTagDef>();
        string project = ProjectFolder.Find(new string((sbyte*)plantName, 0, TextLength(plantName, 8)));
        if (project != null)
        {
            foreach (string[] row in ProjectFolder.ReadRows(Path.Combine(project, "TRENDTAG.tsv")))
            {
                _OdtTrTagDef d = ReadTrTagDef(row);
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

    /// <summary>One row of TRENDTAG.tsv as the native record.</summary>
    private static _OdtTrTagDef ReadTrTagDef(string[] row)
    {
        _OdtTrTagDef d = new _OdtTrTagDef();
        SetText(row[0], d.refStnName, 8);
        d.refBlockNo = ushort.Parse(row[1], CultureInfo.InvariantCulture);
        d.ownBlockNo = ushort.Parse(row[2], CultureInfo.InvariantCulture);
        d.groupNo = ushort.Parse(row[3], CultureInfo.InvariantCulture);
        d.penNo = ushort.Parse(row[4], CultureInfo.InvariantCulture);
        SetText(row[5], d.tagName, 16);
        SetText(row[6], d.itemName, 8);
        d.array1 = ushort.Parse(row[7], CultureInfo.InvariantCulture);
        d.array2 = ushort.Parse(row[8], CultureInfo.InvariantCulture);
        d.gatherPeriod = uint.Parse(row[9], CultureInfo.InvariantCulture);
        d.gatherType = byte.Parse(row[10], CultureInfo.InvariantCulture);
        return d;
    }

    /// <summary>Copies text as ANSI bytes into a buffer of the given length, zero-padded.</summary>
    private static void SetText(string text, byte* buffer, int length)
    {
        byte[] bytes = Encoding.Default.GetBytes(text);
        for (int i = 0; i < length; i++)
        {
            buffer[i] = i < bytes.Length ? bytes[i] : (byte)0;
        }
    }

    private static int TextLength(byte* text, int length)
    {
        int n = 0;
        while (n < length && text[n] != 0)
        {
            n++;
        }
        return n;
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
