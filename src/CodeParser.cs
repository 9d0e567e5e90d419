/*
 * Maps a unit name, ignoring case, to a byte code: mpa 1, bar 2, psi 3, and an empty or unknown
 * name 0.
 */
using System;

internal sealed class CodeParser
{
    public CodeParser()
    {
    }

    public byte ParseCode(string unit)
    {
        switch (unit.ToLowerInvariant())
        {
            case "":
                return 0;
            case "mpa":
                return 1;
            case "bar":
                return 2;
            case "psi":
                return 3;
            default:
                return 0;
        }
    }
}
